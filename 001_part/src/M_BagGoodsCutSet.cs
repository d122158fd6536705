/*
 * Drives a paged inventory grid. It keeps a pool of 48 slot controllers arranged as three 16-slot
 * bands (previous, current and next page), fills them from the goods list delivered by a
 * notification, and rebuilds all three bands when a drag lands on another page. Clicks and
 * selections become click events posted on the default notification center, and the detail panel's
 * buttons are enabled from the item data that comes back through on_HxDesInstructAccept. The
 * combine and strengthen popups are built on first use; on that first click the instruction is
 * sent later, by the CreateCombinePopDone and StrengthenCreateDone handlers. Start registers the
 * observers and builds the pool, while the fill and sell methods read allGoodsInfo, which only
 * bagFrameAcceptGoodsInit sets.
 */
using System;
using System.Collections;
using UnityEngine;
using haxe.lang;
[System.Serializable]
public class M_BagGoodsCutSet:MonoBehaviour
{
    public V_BagGoodsCutSet Viewer = null;
    /// <summary>
    /// Bag-local notification center for selection and popup messages; click events go through
    /// NotificationCenter.DefaultCenter() instead.
    /// </summary>
    public NotificationCenter Msger = null;
    /// <summary>
    /// World position of the last selected slot, which setItemSelectedBg offsets to place the
    /// highlight.
    /// </summary>
    private Vector3 itemPos;
    /// <summary>
    /// Page that was current when itemPos was recorded. bagFrameAcceptGoodsInit sets it to -1 so
    /// that no page matches and the highlight stays hidden.
    /// </summary>
    private int itemSelectPage = 0;
    /// <summary>
    /// Step between columns along x in createAllProp; H_length is the row step along y and
    /// page_length is the offset between the three page bands.
    /// </summary>
    private float V_length = 0.57f;
    private float H_length = 0.6f;
    private float page_length = 2.6f;
    /// <summary>
    /// Number of goods in the current list; it bounds every fill, select and sell loop.
    /// </summary>
    private int SellNUmCan = 0;
    /// <summary>
    /// Four columns per row, so a 16-slot page is a 4x4 grid.
    /// </summary>
    private int pageMaxNumPerLine = 4;
    /// <summary>
    /// The 48 C_BagGoodsItem controllers: indices 0-15 are the previous page, 16-31 the current
    /// page and 32-47 the next page.
    /// </summary>
    private ArrayList AllProp = null;
    private int maxObjPerPage = 16;
    private int totalPage = 0;
    /// <summary>
    /// 1-based current page. startPage is never changed in this file, so page p shows goods from
    /// (p-1)*16.
    /// </summary>
    private int nowPage = 1;
    private int startPage = 1;
    /// <summary>
    /// Parsed by setBagContainer. A good whose list index is below this value is passed to its slot
    /// as unlocked.
    /// </summary>
    private int bagUnlockNum = 0;
    /// <summary>
    /// 1 after the combine button and 2 after the use button; tells CreateCombinePopDone which
    /// instruction to send.
    /// </summary>
    private int combineType = 0;
    /// <summary>
    /// Whether the selection is on the left side; LeftitemSelected keeps it opposite to
    /// itemSelectedBgShow.
    /// </summary>
    private bool leftitemSelectedShow = false;
    /// <summary>
    /// Id, Index and Side of the item whose details were last received; this is the parameter sent
    /// with Use, Wear, UnWear and Combine.
    /// </summary>
    private DynamicObject selectedItemParam = null;
    /// <summary>
    /// Set by DesInstructInit: 1 means Use, 2 Wear and 3 UnWear. Any other value makes the equip
    /// button do nothing.
    /// </summary>
    private int equipBtnType = 0;
    private bool itemSelectedBgShow = false;
    private C_Strengthen c_strengthen = null;
    private C_BagGoodsCombine c_BagGoodsCombine = null;
    /// <summary>
    /// Id sent with the Strengthen instruction and with the item-selected message. If it is null
    /// when goods arrive, it falls back to the first good.
    /// </summary>
    private string selectItemId = null;
    private bool onSell = false;
    /// <summary>
    /// Goods payload. Its Goods, Sell, EmptyUV and Head fields are read when filling slots.
    /// </summary>
    private DynamicObject allGoodsInfo;
    private C_BagReel c_bagReel = null;
    /// <summary>
    /// Set when a combine popup is opened, so the next goods refresh resets the selection to the
    /// first good.
    /// </summary>
    private bool bagCombinePopOpen = false;
    /// <summary>
    /// While true, each goods refresh re-posts the current selection.
    /// </summary>
    private bool strengthenPopOpen = false;
    /// <summary>
    /// Combine flag of the last Equip item; it picks the C_BagReel popup over C_BagGoodsCombine.
    /// </summary>
    private bool equipCombine = false;
    /// <summary>
    /// Registers observers before the slot pool exists; handlers that fill slots index AllProp, so
    /// they need init to have run first.
    /// </summary>
    public virtual void  Start()
    {
        M_BagGoodsCutSet self = this;
        this.AddEventListeners();
        self.init();
    }
    
    /// <summary>
    /// Destroys only the popups that were built; the slot controllers in AllProp are not destroyed
    /// here.
    /// </summary>
    public virtual void  Destroy()
    {
        if ( null != this.c_BagGoodsCombine )
        {
            this.c_BagGoodsCombine.Destroy();
        }
        if ( null != this.c_strengthen )
        {
            this.c_strengthen.Destroy();
        }
        if ( null != this.c_bagReel )
        {
            this.c_bagReel.Destroy();
        }
    }
    
    /// <summary>
    /// Forwards visibility to the combine and strengthen popups if they exist. C_BagReel is not
    /// included.
    /// </summary>
    public virtual void  SetViewerActive(bool _active)
    {
        if ( null != this.c_BagGoodsCombine )
        {
            this.c_BagGoodsCombine.SetViewerActive(_active);
        }
        if ( null != this.c_strengthen )
        {
            this.c_strengthen.SetViewerActive(_active);
        }
    }
    
    /// <summary>
    /// All category and action buttons report to on_release, which tells them apart by comparing
    /// the notification data with each button's GameObject.
    /// </summary>
    public virtual void  AddEventListeners()
    {
        this.Msger.AddObserver(this, "bagFrameAcceptGoodsInit");
        this.Msger.AddObserver(this, "setBagContainer");
        this.Msger.AddObserver(this, "itemSelected");
        this.Msger.AddObserver(this, "LeftitemSelected");
        this.Msger.AddObserver(this, "HeroModelChanged");
        this.Msger.AddObserver(this, "bagStrengthenPopHide");
        this.Msger.AddObserver(this, "bagCombinePopHide");
        this.Viewer.PageDrag.AddObserver(this, "on_drag_over_page_change");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxDesInstructAccept");
        this.Viewer.HashMap["All"].Button.AddObserver(this, "on_release");
        this.Viewer.HashMap["Weapon"].Button.AddObserver(this, "on_release");
        this.Viewer.HashMap["Cloak"].Button.AddObserver(this, "on_release");
        this.Viewer.HashMap["Clothes"].Button.AddObserver(this, "on_release");
        this.Viewer.HashMap["Ornaments"].Button.AddObserver(this, "on_release");
        this.Viewer.HashMap["Belt"].Button.AddObserver(this, "on_release");
        this.Viewer.HashMap["Shoes"].Button.AddObserver(this, "on_release");
        this.Viewer.HashMap["Consume"].Button.AddObserver(this, "on_release");
        this.Viewer.HashMap["Materia"].Button.AddObserver(this, "on_release");
        this.Viewer.ItemEquipBtn.AddObserver(this, "on_release");
        this.Viewer.ItemSellBtn.AddObserver(this, "on_release");
        this.Viewer.ItemCombineBtn.AddObserver(this, "on_release");
        this.Viewer.ItemStrengthenBtn.AddObserver(this, "on_release");
        this.Msger.AddObserver(this, "StrengthenCreateDone");
        this.Msger.AddObserver(this, "CreateCombinePopDone");
    }
    
    /// <summary>
    /// Applies a sale-selection change for the good whose Index matches _v.Index. It updates that
    /// good in the list and its slot button, then stops once both are found or the goods run out.
    /// </summary>
    public virtual void  BagFrameAcceptSelect(DynamicObject _v)
    {
        bool allFound = false;
        bool leftFound = false;
        int i = 0;
        for (; i < this.SellNUmCan; i++)
        {
            // Copies the new SellStatus into the goods list so that later page fills show it.
            DynamicObject _v2 = (DynamicObject)HxArray.getChildByIndex((Array)Reflect.field(allGoodsInfo, "Goods"), i);
            if ( ! allFound && object.Equals(Reflect.field(Reflect.field(_v2, "Identity"), "Index"), Reflect.field(_v, "Index")) )
            {
                Reflect.setField(_v2, "SellStatus", Reflect.field(_v, "SellStatus"));
                allFound = true;
                if ( allFound && ( leftFound == true ) )
                {
                    break;
                }
            }
            // Only slots 16-47 (current and next page) are searched: step i checks slot 16+i, so
            // i=5 checks slot 21.
            if ( ! leftFound && i < this.maxObjPerPage * 2 )
            {
                C_BagGoodsItem item = (C_BagGoodsItem)(((C_BagGoodsItem)(AllProp [ ( this.maxObjPerPage + i)] )));
                if ( object.Equals((object)item.GetItemIndex(), Reflect.field(_v, "Index")) )
                {
                    this.SetALLGoodsSell(this.maxObjPerPage + i, "button_select", (bool)Reflect.field(_v, "SellStatus"), "button_select_p");
                    if ( object.Equals(Reflect.field(_v, "SellStatus"), false) )
                    {
                        // Deselecting for sale parks the highlight at x=-20, y=-20, as
                        // setItemSelectedBg does.
                        int x = - 20;
                        Vector3 pos = Viewer.ItemSelectedBg.position;
                        pos.x = x;
                        Viewer.ItemSelectedBg.position = pos;
                        int y = - 20;
                        pos = Viewer.ItemSelectedBg.position;
                        pos.y = y;
                        Viewer.ItemSelectedBg.position = pos;
                    }
                    leftFound = true;
                    if ( allFound && ( leftFound == true ) )
                    {
                        break;
                    }
                }
            }
        }
        // A nonzero SellNum shows the confirm-sell label; zero shows the cancel-sell label.
        if ( ! object.Equals(Reflect.field(_v, "SellNum"), 0) )
        {
            Viewer.ItemSellBtnText.text = ColorFont.getColorText("#ffff03", "确认出售");
            Viewer.ItemSellBtnBgText.text = ColorFont.getColorText("#401003", "确认出售");
        }
        else
        {
            Viewer.ItemSellBtnText.text = ColorFont.getColorText("#ffff03", "取消出售");
            Viewer.ItemSellBtnBgText.text = ColorFont.getColorText("#401003", "取消出售");
        }
    }
    
    /// <summary>
    /// Slot i holds good i+(nowPage-2)*16, so the loop stops at the last slot holding a good.
    /// Example: nowPage=1 with 20 goods maps slot 16 to good 0 and stops after slot 35.
    /// </summary>
    public virtual void  BagFrameAcceptALLGoodsSell(int start_pos, string name_s, bool flag, string name_p)
    {
        int i = start_pos;
        for (; i < maxObjPerPage * 3 && i + ( nowPage - 2 ) * this.maxObjPerPage < SellNUmCan; i ++ )
        {
            SetALLGoodsSell(i, name_s, flag, name_p);
        }
    }

    /// <summary>
    /// Changes only the flag read by later fills; slots already shown keep their state.
    /// </summary>
    public virtual void  SetOnSell(bool flag)
    {
        Reflect.setField(this.allGoodsInfo, "Sell", flag);
    }
    
    public virtual void  SetSellNUmCan(int _num)
    {
        this.SellNUmCan = _num;
    }

    public virtual int GetSellNUmCan()
    {
        return this.SellNUmCan;
    }
    public virtual void  SetPageNum()
    {
        // Example: 35 goods give ceil(35/16)=3 pages, and 0 goods give 0 pages.
        this.totalPage = (int)(Mathf.Ceil(UnityScript.Lang.UnityBuiltins.parseFloat(this.SellNUmCan.ToString ())/UnityScript.Lang.UnityBuiltins.parseFloat(this.maxObjPerPage.ToString ())));
        Viewer.PageDrag.init_page_info(this.totalPage, 1, 3.617188f);
        // The drag control and nowPage are both reset to page 1, so callers must refill the bands
        // afterwards.
        this.nowPage = 1;
    }

    public virtual void  SetALLGoodsSell(int num, string name_s, bool flag, string name_p)
    {
        // num is a pool index and must be within 0-47.
        C_BagGoodsItem button_tmp = (C_BagGoodsItem)(((C_BagGoodsItem)(AllProp [ ( int ) num] )));
        button_tmp.SetALLGoodsSell(num, name_s, flag, name_p);
    }
    
    public virtual void  SetALLGoods(int num, DynamicObject _v, DynamicObject null_v, bool flag, bool IsUnLock)
    {
        C_BagGoodsItem button_tmp = (C_BagGoodsItem)(((C_BagGoodsItem)(AllProp [ ( int ) num] )));
        button_tmp.SetALLGoods(num, _v, null_v, flag, IsUnLock);
    }
    
    private void  init()
    {
        M_BagGoodsCutSet self = this;
        this.AllProp = new ArrayList();
        // Builds 3*16=48 slots: one band each for the previous, current and next page.
        self.createAllProp(3 * this.maxObjPerPage);
        this.selectedItemParam = new DynamicObject();
    }
    
    private void  on_release(Notification e)
    {
        M_BagGoodsCutSet self = this;
        // Each category head sends a UIBagHead click named after that category; the goods for it
        // come back through bagFrameAcceptGoodsInit.
        if ( this.Viewer.HashMap["All"].GameObj == e.data )
        {
            self.sendMessage(null, "UIBagHead", "All", "Bag");
        }
        else
        if ( this.Viewer.HashMap["Weapon"].GameObj == e.data )
        {
            self.sendMessage(null, "UIBagHead", "Weapon", "Bag");
        }
        else
        if ( this.Viewer.HashMap["Cloak"].GameObj == e.data )
        {
            self.sendMessage(null, "UIBagHead", "Cloak", "Bag");
        }
        else
        if ( this.Viewer.HashMap["Clothes"].GameObj == e.data )
        {
            self.sendMessage(null, "UIBagHead", "Clothes", "Bag");
        }
        else
        if ( this.Viewer.HashMap["Ornaments"].GameObj == e.data )
        {
            self.sendMessage(null, "UIBagHead", "Ornaments", "Bag");
        }
        else
        if ( this.Viewer.HashMap["Belt"].GameObj == e.data )
        {
            self.sendMessage(null, "UIBagHead", "Belt", "Bag");
        }
        else
        if ( this.Viewer.HashMap["Shoes"].GameObj == e.data )
        {
            self.sendMessage(null, "UIBagHead", "Shoes", "Bag");
        }
        else
        if ( this.Viewer.HashMap["Consume"].GameObj == e.data )
        {
            self.sendMessage(null, "UIBagHead", "Consume", "Bag");
        }
        else
        if ( this.Viewer.HashMap["Materia"].GameObj == e.data )
        {
            self.sendMessage(null, "UIBagHead", "Materia", "Bag");
        }
        else
        if ( Viewer.ItemEquipBtnObj == e.data )
        {
            if ( 1 == this.equipBtnType )
            {
                // On the first click the popup is only built and hidden; the Use instruction is
                // then sent by CreateCombinePopDone, which reads combineType 2.
                if ( null == this.c_BagGoodsCombine )
                {
                    this.c_BagGoodsCombine = new C_BagGoodsCombine();
                    this.c_BagGoodsCombine.Build(Msger);
                    this.c_BagGoodsCombine.Hide();
                }
                else
                {
                    self.sendMessage(selectedItemParam, "UIDesInstruct", "Use", "DesInstruct");
                }
                // Marks the popup open so that the next goods refresh resets the selection to the
                // first good.
                this.combineType = 2;
                bagCombinePopOpen = true;
            }
            else
            if ( 2 == this.equipBtnType )
            {
                self.sendMessage(selectedItemParam, "UIDesInstruct", "Wear", "DesInstruct");
            }
            else
            if ( 3 == this.equipBtnType )
            {
                self.sendMessage(selectedItemParam, "UIDesInstruct", "UnWear", "DesInstruct");
                // Taking an item off clears the left-side selection and tells listeners the right
                // side now holds it.
                this.leftitemSelectedShow = false;
                Msger.PostNotification(this, "RightItemSelected", null);
            }
        }
        else
        if ( Viewer.ItemSellBtnObj == e.data )
        {
            // Toggles sale mode and swaps the label between the sell and cancel-sell captions.
            if ( onSell == true )
            {
                onSell = false;
                Viewer.ItemSellBtnText.text = ColorFont.getColorText("#ffff03", "出  售");
                Viewer.ItemSellBtnBgText.text = ColorFont.getColorText("#401003", "出  售");
            }
            else
            {
                onSell = true;
                Viewer.ItemSellBtnText.text = ColorFont.getColorText("#ffff03", "取消出售");
                Viewer.ItemSellBtnBgText.text = ColorFont.getColorText("#401003", "取消出售");
            }
            // The new mode is sent as a bool parameter.
            self.sendMessage(onSell, "Sell", "Sell_Click", "Bag");
        }
        else
        if ( Viewer.ItemCombineBtnObj == e.data )
        {
            // An Equip item that can combine uses the C_BagReel popup; any other item uses
            // C_BagGoodsCombine. On the first click either popup is only built.
            if ( equipCombine == true )
            {
                if ( null == this.c_bagReel )
                {
                    this.c_bagReel = new C_BagReel();
                    this.c_bagReel.Build(Msger);
                    this.c_bagReel.Hide();
                }
                else
                {
                    self.sendMessage(selectedItemParam, "UIDesInstruct", "Combine", "DesInstruct");
                }
            }
            else
            {
                if ( null == this.c_BagGoodsCombine )
                {
                    this.c_BagGoodsCombine = new C_BagGoodsCombine();
                    this.c_BagGoodsCombine.Build(Msger);
                    this.c_BagGoodsCombine.Hide();
                }
                else
                {
                    self.sendMessage(selectedItemParam, "UIDesInstruct", "Combine", "DesInstruct");
                }
            }
            this.combineType = 1;
            bagCombinePopOpen = true;
        }
        else
        if ( Viewer.ItemStrengthenBtnObj == e.data )
        {
            // Strengthening needs a selection on either side; otherwise a tip asks the player to
            // choose equipment.
            if ( true == this.leftitemSelectedShow || true == this.itemSelectedBgShow )
            {
                // When first built, the Strengthen instruction is sent by StrengthenCreateDone
                // rather than here.
                if ( null == this.c_strengthen )
                {
                    this.c_strengthen = new C_Strengthen();
                    this.c_strengthen.Build(Msger);
                }
                else
                {
                    self.sendMessage(selectItemId, "UIDesInstruct", "Strengthen", "DesInstruct");
                }
                // Show runs on both paths, so a popup built earlier is shown again.
                this.c_strengthen.Show();
                strengthenPopOpen = true;
            }
            else
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>请选择要强化的装备！");
            }
        }
    }
    
    private void  bagStrengthenPopHide(Notification e)
    {
        this.strengthenPopOpen = false;
    }
    
    private void  bagCombinePopHide(Notification e)
    {
        this.bagCombinePopOpen = false;
    }
    
    /// <summary>
    /// Packs a click event into EventType, EventNode, EventFrom, EventThingsName and EventParam,
    /// and posts it as main_on_event on the default center. _form is stored as EventFrom.
    /// </summary>
    private void  sendMessage(object _param, string _form, string _thingsName, string _node)
    {
        DynamicObject _send_parmas = new DynamicObject();
        Reflect.setField(_send_parmas, "EventType", "click");
        Reflect.setField(_send_parmas, "EventNode", _node);
        Reflect.setField(_send_parmas, "EventFrom", _form);
        Reflect.setField(_send_parmas, "EventThingsName", _thingsName);
        Reflect.setField(_send_parmas, "EventParam", _param);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _send_parmas);
    }

    private void  StrengthenCreateDone(Notification e)
    {
        M_BagGoodsCutSet self = this;
        self.sendMessage(this.selectItemId, "UIDesInstruct", "Strengthen", "DesInstruct");
    }

    /// <summary>
    /// combineType 0, meaning neither button has been pressed, sends nothing.
    /// </summary>
    private void  CreateCombinePopDone()
    {
        M_BagGoodsCutSet self = this;
        if ( 1 == this.combineType )
        {
            self.sendMessage(selectedItemParam, "UIDesInstruct", "Combine", "DesInstruct");
        }
        else
        if ( 2 == this.combineType )
        {
            self.sendMessage(selectedItemParam, "UIDesInstruct", "Use", "DesInstruct");
        }
    }

    private void  LeftitemSelected(Notification e)
    {
        M_BagGoodsCutSet self = this;
        // The data must be a bool. The two selection flags are kept opposite, so exactly one side
        // counts as selected.
        this.itemSelectedBgShow = (bool)e.data;
        leftitemSelectedShow = ! itemSelectedBgShow;
        self.setItemSelectedBg();
    }
    
    private void  itemSelected(Notification e)
    {
        M_BagGoodsCutSet self = this;
        // A null position is ignored, leaving the selection and highlight as they were.
        if ( null != e.data )
        {
            this.itemPos = (Vector3)e.data;
            // Records the page so the highlight is hidden when the player drags to a different
            // page.
            this.itemSelectPage = this.nowPage;
            this.itemSelectedBgShow = true;
            self.setItemSelectedBg();
            Msger.PostNotification(this, "RightItemSelected", null);
        }
    }
    
    private void  setItemSelectedBg()
    {
        // The highlight is shown only when the selection was made on the page now in view.
        if ( itemSelectPage == this.nowPage && true == itemSelectedBgShow )
        {
            // Small offsets line the highlight up with the slot; the z offset of -0.1 places it
            // closer to the camera than the slot.
            float nx = itemPos . x - 0.015f;
            Vector3 pos = Viewer.ItemSelectedBg.position;
            pos.x = nx;
            Viewer.ItemSelectedBg.position = pos;
            float ny = itemPos . y - 0.04f;
            pos = Viewer.ItemSelectedBg.position;
            pos.y = ny;
            Viewer.ItemSelectedBg.position = pos;
            float nz = itemPos . z - 0.1f;
            pos = Viewer.ItemSelectedBg.position;
            pos.z = nz;
            Viewer.ItemSelectedBg.position = pos;
        }
        else
        {
            // Parks the highlight at x=-20, y=-20 and leaves z unchanged.
            int x = - 20;
            Vector3 pos = Viewer.ItemSelectedBg.position;
            pos.x = x;
            Viewer.ItemSelectedBg.position = pos;
            int y = - 20;
            pos = Viewer.ItemSelectedBg.position;
            pos.y = y;
            Viewer.ItemSelectedBg.position = pos;
        }
    }
    
    private void  on_HxDesInstructAccept(Notification e)
    {
        M_BagGoodsCutSet self = this;
        // Only Operate replies are handled: they carry the item's available actions and its tips.
        if ( object.Equals("Operate", Reflect.field(e.data, "EventThingsName")) )
        {
            DynamicObject _v = (DynamicObject)Reflect.field(e.data, "EventParam");
            self.DesInstructInit(_v);
            self.DesInstructTipsInit((DynamicObject)Reflect.field(_v, "Tips"));
        }
    }
    
    private void  setSelectedItemParam(string _id, int _index, string Side)
    {
        Reflect.setField(this.selectedItemParam, "Id", _id);
        Reflect.setField(this.selectedItemParam, "Index", _index);
        Reflect.setField(this.selectedItemParam, "Side", Side);
    }
    
    /// <summary>
    /// Sets the selection from Identity and then sets the state of the strengthen, combine and
    /// equip buttons. MyClickLayer 1 enables a button and 0 disables it.
    /// </summary>
    private void  DesInstructInit(DynamicObject _v)
    {
        M_BagGoodsCutSet self = this;
        string _type = (string)Reflect.field(_v, "Type");
        string _side = (string)Reflect.field(_v, "Side");
        DynamicObject _ident = (DynamicObject)Reflect.field(_v, "Identity");
        this.selectItemId = (string)Reflect.field(_ident, "Id");
        this.setSelectedItemParam((string)Reflect.field(_ident, "Id"), (int)Reflect.field(_ident, "Index"), _side);
        // Only Equip items can be strengthened; equipCombine is updated only on this branch.
        if ( _type.Equals("Equip") )
        {
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.ItemStrengthenBtnObj, 839, 71);
            Viewer.ItemStrengthenBtn.MyClickLayer = 1;
            if (Convert.ToBoolean(Reflect.field(_v, "Combine")))
            {
                this.equipCombine = true;
            }
            else
            {
                this.equipCombine = false;
            }
        }
        else
        {
            self.setAllBtnGrey(Viewer.ItemStrengthenBtnObj);
            Viewer.ItemStrengthenBtn.MyClickLayer = 0;
        }
        if ( Convert.ToBoolean(Reflect.field(_v, "Combine")) )
        {
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.ItemCombineBtnObj, 839, 214);
            Viewer.ItemCombineBtnText.text = ColorFont.getColorText("#ffff03", "合  成");
            Viewer.ItemCombineBtn.MyClickLayer = 1;
        }
        else
        {
            self.setAllBtnGrey(Viewer.ItemCombineBtnObj);
            Viewer.ItemCombineBtnText.text = ColorFont.getColorText("#ffffff", "合  成");
            Viewer.ItemCombineBtn.MyClickLayer = 0;
        }
        // The equip button starts disabled with the Use caption; the Use, Wear and UnWear flags
        // then enable it.
        Viewer.ItemEquipBtn.MyClickLayer = 0;
        self.setAllBtnGrey(Viewer.ItemEquipBtnObj);
        Viewer.ItemEquipBtnText.text = ColorFont.getColorText("#ffffff", "使  用");
        if ( Convert.ToBoolean(Reflect.field(_v, "Use")) )
        {
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.ItemEquipBtnObj, 839, 71);
            Viewer.ItemEquipBtnText.text = ColorFont.getColorText("#ffffff", "使  用");
            Viewer.ItemEquipBtnBgText.text = ColorFont.getColorText("#401003", "使  用");
            Viewer.ItemEquipBtn.MyClickLayer = 1;
            this.equipBtnType = 1;
        }
        // Wear is checked after Use, so when both are set Wear wins. UnWear applies only when Wear
        // is false.
        if ( Convert.ToBoolean(Reflect.field(_v, "Wear")) )
        {
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.ItemEquipBtnObj, 839, 71);
            Viewer.ItemEquipBtnText.text = ColorFont.getColorText("#ffffff", "装  备");
            Viewer.ItemEquipBtnBgText.text = ColorFont.getColorText("#401003", "装  备");
            Viewer.ItemEquipBtn.MyClickLayer = 1;
            this.equipBtnType = 2;
        }
        else
        if ( Convert.ToBoolean(Reflect.field(_v, "UnWear")) )
        {
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.ItemEquipBtnObj, 839, 71);
            Viewer.ItemEquipBtnText.text = ColorFont.getColorText("#ffffff", "脱  下");
            Viewer.ItemEquipBtnBgText.text = ColorFont.getColorText("#401003", "脱  下");
            Viewer.ItemEquipBtn.MyClickLayer = 1;
            this.equipBtnType = 3;
        }
    }
    
    /// <summary>
    /// Shared disabled look for the action buttons, chosen by position on the sprite sheet.
    /// </summary>
    private void  setAllBtnGrey(GameObject _gameObj)
    {
        The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(_gameObj, 838, 284);
    }
    
    /// <summary>
    /// Fills the detail panel: the description, the title colored by Quality, and the sell price.
    /// </summary>
    private void  DesInstructTipsInit(DynamicObject tips_v)
    {
        Viewer.ItemInfoColorText.change_text((string)Reflect.field(tips_v, "Desc"));
        // The scroll range is sized to the rendered description height, then the scroll position
        // is reset to the top.
        Viewer.ItemInfoSlip.set_end_edge_pos_dis(new Vector3(0, Viewer.ItemInfoColorText.FontTotalHeight, 0));
        Viewer.ItemInfoSlip.reset_page_pos();
        Viewer.ItemInfoTitleText.text = ColorFont.getColorTextByQuality((string)Reflect.field(tips_v, "Quality"), (string)Reflect.field(tips_v, "Name"));
        Viewer.ItemInfoMoneyText.text = ColorFont.getColorText("#ffffff", (Reflect.field(tips_v, "SellPrice")).ToString());
        NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Bag_frame_Item_info_Show_Area");
    }
    
    private void  on_drag_over_page_change(Notification e)
    {
        M_BagGoodsCutSet self = this;
        // The page arrives as a string; int.Parse throws if it is not numeric.
        int _page = int.Parse((string)e.data);
        if ( nowPage != _page )
        {
            this.nowPage = _page;
            self.setListBackPosAfterDrag();
        }
        else
        {
            // Dropping on the same page only snaps the list back without refilling.
            self.resetListBackPos();
        }
        NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Bag_frame_Show_Area");
        // Run last so that the highlight follows the new nowPage.
        self.setItemSelectedBg();
    }
    
    /// <summary>
    /// Stops the drag tween keyed by the list's transform name, then snaps the list to the origin
    /// marker.
    /// </summary>
    private void  resetListBackPos()
    {
        Viewer.PageDragTween.StopTweenById(Viewer.PageDrag.transform.name);
        Viewer.PageDrag.transform.position = Viewer.DragBackOrginPos.transform.position;
    }
    
    /// <summary>
    /// Refills all three bands around nowPage. Example: nowPage=2 gives the previous band goods
    /// 0-15, the next band goods 32-47 and the current band goods 16-31. On page 1 the previous
    /// band is cleared, and on the last page the next band is cleared.
    /// </summary>
    private void  setListBackPosAfterDrag()
    {
        M_BagGoodsCutSet self = this;
        self.resetListBackPos();
        if ( nowPage != 1 )
        {
            self.myBagFrameCutSetGoodsNums(0, maxObjPerPage, 0, (nowPage - startPage - 1) * this.maxObjPerPage, false);
        }
        else
        {
            self.myBagFrameCutSetGoodsNums(0, maxObjPerPage, 1, - 1, false);
        }
        if ( nowPage != this.totalPage )
        {
            self.myBagFrameCutSetGoodsNums(maxObjPerPage * 2, maxObjPerPage * 3, 0, (nowPage - startPage + 1) * this.maxObjPerPage, false);
        }
        else
        {
            self.myBagFrameCutSetGoodsNums(maxObjPerPage * 2, maxObjPerPage * 3, 3, - 1, false);
        }
        self.myBagFrameCutSetGoodsNums(maxObjPerPage, maxObjPerPage * 2, 0, (nowPage - startPage) * this.maxObjPerPage, true);
    }
    
    /// <summary>
    /// Fills pool slots start_pos to end_pos-1 from goods_start_pos onward when goods_start_pos is
    /// not negative, then optionally clears a whole band. Pass -1 to skip the fill.
    /// </summary>
    private void  myBagFrameCutSetGoodsNums(int start_pos, int end_pos, int hide_page, int goods_start_pos, bool if_init)
    {
        if ( 0 <= goods_start_pos )
        {
            int i = start_pos;
            for (; i < end_pos; i ++ )
            {
                // Good index is goods_start_pos+(i-start_pos). Example: start_pos=16 and
                // goods_start_pos=16 give slot 20 good 20; past SellNUmCan the slot is emptied and
                // its frame, select and Arrow states are turned off.
                if ( goods_start_pos + ( i - start_pos ) < this.SellNUmCan )
                {
                    SetALLGoodsSell(i, "button_frame", (bool)Reflect.field(allGoodsInfo, "Sell"), "button_frame_p");
                    this.SetALLGoods(i, (DynamicObject)HxArray.getChildByIndex((Array)Reflect.field(allGoodsInfo, "Goods"), goods_start_pos + ( i - start_pos )), (DynamicObject)Reflect.field(allGoodsInfo, "EmptyUV"), true, ( goods_start_pos + ( i - start_pos ) ) < this.bagUnlockNum);
                }
                else
                {
                    SetALLGoodsSell(i, "button_frame", false, "button_frame_p");
                    SetALLGoodsSell(i, "button_select", false, "button_select_p");
                    SetALLGoodsSell(i, "Arrow", false, "Arrow_p");
                    this.SetALLGoods(i, null, (DynamicObject)Reflect.field(allGoodsInfo, "EmptyUV"), false, ( goods_start_pos + ( i - start_pos ) ) < this.bagUnlockNum);
                }
            }
        }
        // -1 clears all 48 slots, 1 clears slots 0-15 and 3 clears slots 32-47; any other value
        // clears nothing.
        int button_tmp = hide_page;
        if ( - 1 == button_tmp )
        {
            for ( int j = 0; j < maxObjPerPage * 3; j ++ )
            {
                SetALLGoodsSell(j, "button_frame", false, "button_frame_p");
                SetALLGoodsSell(j, "button_select", false, "button_select_p");
                SetALLGoodsSell(j, "Arrow", false, "Arrow_p");
                this.SetALLGoods(j, null, (DynamicObject)Reflect.field(allGoodsInfo, "EmptyUV"), false, false);
            }
        }
        else
        if ( 1 == button_tmp )
        {
            for ( int k = 0; k < maxObjPerPage; k ++ )
            {
                SetALLGoodsSell(k, "button_frame", false, "button_frame_p");
                SetALLGoodsSell(k, "button_select", false, "button_select_p");
                SetALLGoodsSell(k, "Arrow", false, "Arrow_p");
                this.SetALLGoods(k, null, (DynamicObject)Reflect.field(allGoodsInfo, "EmptyUV"), false, false);
            }
        }
        else
        if ( 3 == button_tmp )
        {
            for ( int l = maxObjPerPage * 2; l < maxObjPerPage * 3; l ++ )
            {
                SetALLGoodsSell(l, "button_frame", false, "button_frame_p");
                SetALLGoodsSell(l, "button_select", false, "button_select_p");
                SetALLGoodsSell(l, "Arrow", false, "Arrow_p");
                this.SetALLGoods(l, null, (DynamicObject)Reflect.field(allGoodsInfo, "EmptyUV"), false, false);
            }
        }
    }

    private void  setBagContainer(Notification e)
    {
        // Text with at least one '/'. The part after the first '/' becomes bagUnlockNum, so
        // "20/40" gives 40. Without a '/' the index throws.
        string _data = (string)Reflect.field(e.data, "BagContainer");
        string[] _tmp = _data.Split(new char[]{'/'});
        this.bagUnlockNum = UnityScript.Lang.UnityBuiltins.parseInt(_tmp [ 1]);
        Viewer.BagContainerText.text = ColorFont.getColorText("#ffff00", _data.ToString ());
    }
    
    /// <summary>
    /// Receives a new goods list and rebuilds the view on page 1, resetting the highlight and head
    /// marker and re-posting the selection as needed. A null payload is stored but nothing is
    /// redrawn.
    /// </summary>
    private void  bagFrameAcceptGoodsInit(Notification e)
    {
        M_BagGoodsCutSet acc = this;
        M_BagGoodsCutSet self = this;
        this.allGoodsInfo = (DynamicObject)e.data;
        if ( null != this.allGoodsInfo )
        {
            object _v = Reflect.field(allGoodsInfo, "Goods");
            self.SetSellNUmCan(HxArray.getLength((Array)_v));
            // -1 matches no page, so setItemSelectedBg hides the highlight.
            this.itemSelectPage = - 1;
            acc.setItemSelectedBg();
            float _tmp = 0;
            // The head marker moves to the chosen category button, 0.08 to its left and at the
            // same height.
            _tmp = this.Viewer.HashMap[(string)Reflect.field(allGoodsInfo, "Head")].GameObj.transform.position.x - 0.08f;
            float x = _tmp;
            Vector3 pos = Viewer.HeadButtonSelected.position;
            pos.x = x;
            Viewer.HeadButtonSelected.position = pos;
            float y = 0;
            y = Viewer.HashMap[(string)Reflect.field(allGoodsInfo, "Head")].GameObj.transform.position.y;
            pos = Viewer.HeadButtonSelected.position;
            pos.y = y;
            Viewer.HeadButtonSelected.position = pos;
            self.SetPageNum();
            // Fills the current and next bands with goods 0-31, then clears the previous band,
            // since page 1 has none before it.
            acc.bagGoodsCutSet(maxObjPerPage, maxObjPerPage * 3, 1, (nowPage - startPage) * this.maxObjPerPage, true);
            object btn_data = null;
            // Keeps an earlier selection; only a missing one falls back to the first good, and
            // stays null when the list is empty.
            if ( null == selectItemId )
            {
                btn_data = HxArray.getChildByIndex((Array)_v, 0);
                if ( null != btn_data )
                {
                    selectItemId = Reflect.field(Reflect.field(btn_data, "Identity"), "Id").ToString();
                }
            }
            // With nothing shown selected, the slots are told which item to mark.
            if ( false == leftitemSelectedShow && false == itemSelectedBgShow )
            {
                Msger.PostNotification(this, "sendMessageToGoodsItemItemSelected", selectItemId);
            }
            if ( true == this.strengthenPopOpen )
            {
                Msger.PostNotification(this, "sendMessageToGoodsItemItemSelected", selectItemId);
            }
            // After a combine popup the selection is reset to the first good (none when the list
            // is empty) and the flag is cleared, so this runs once per opening.
            if ( true == this.bagCombinePopOpen )
            {
                Und3WindowId.SetId(0, 7);
                btn_data = HxArray.getChildByIndex((Array)_v, 0);
                selectItemId = null == btn_data ? null : Reflect.field(Reflect.field(btn_data, "Identity"), "Id").ToString();
                Msger.PostNotification(this, "sendMessageToGoodsItemItemSelected", selectItemId);
                this.bagCombinePopOpen = false;
            }
        }
    }
    
    /// <summary>
    /// Same fill-and-clear rules as myBagFrameCutSetGoodsNums; this one is used for the first fill
    /// after new goods arrive.
    /// </summary>
    private void  bagGoodsCutSet(int start_pos, int end_pos, int hide_page, int goods_start_pos, bool if_init)
    {
        if ( 0 <= goods_start_pos )
        {
            int i = start_pos;
            for (; i < end_pos; i ++ )
            {
                if ( goods_start_pos + ( i - start_pos ) < this.SellNUmCan )
                {
                    SetALLGoodsSell(i, "button_frame", (bool)Reflect.field(allGoodsInfo, "Sell"), "button_frame_p");
                    this.SetALLGoods(i, (DynamicObject)HxArray.getChildByIndex((Array)Reflect.field(allGoodsInfo, "Goods"), goods_start_pos + ( i - start_pos )), (DynamicObject)Reflect.field(allGoodsInfo, "EmptyUV"), true, ( goods_start_pos + ( i - start_pos ) ) < this.bagUnlockNum);
                }
                else
                {
                    SetALLGoodsSell(i, "button_frame", false, "button_frame_p");
                    SetALLGoodsSell(i, "button_select", false, "button_select_p");
                    SetALLGoodsSell(i, "Arrow", false, "Arrow_p");
                    this.SetALLGoods(i, null, (DynamicObject)Reflect.field(allGoodsInfo, "EmptyUV"), false, ( goods_start_pos + ( i - start_pos ) ) < this.bagUnlockNum);
                }
            }
        }
        int button_tmp = hide_page;
        if ( - 1 == button_tmp )
        {
            for ( int j = 0; j < maxObjPerPage * 3; j ++ )
            {
                SetALLGoodsSell(j, "button_frame", false, "button_frame_p");
                SetALLGoodsSell(j, "button_select", false, "button_select_p");
                SetALLGoodsSell(j, "Arrow", false, "Arrow_p");
                this.SetALLGoods(j, null, (DynamicObject)Reflect.field(allGoodsInfo, "EmptyUV"), false, false);
            }
        }
        else
        if ( 1 == button_tmp )
        {
            for ( int k = 0; k < maxObjPerPage; k ++ )
            {
                SetALLGoodsSell(k, "button_frame", false, "button_frame_p");
                SetALLGoodsSell(k, "button_select", false, "button_select_p");
                SetALLGoodsSell(k, "Arrow", false, "Arrow_p");
                this.SetALLGoods(k, null, (DynamicObject)Reflect.field(allGoodsInfo, "EmptyUV"), false, false);
            }
        }
        else
        if ( 3 == button_tmp )
        {
            for ( int l = maxObjPerPage * 2; l < maxObjPerPage * 3; l ++ )
            {
                SetALLGoodsSell(l, "button_frame", false, "button_frame_p");
                SetALLGoodsSell(l, "button_select", false, "button_select_p");
                SetALLGoodsSell(l, "Arrow", false, "Arrow_p");
                this.SetALLGoods(l, null, (DynamicObject)Reflect.field(allGoodsInfo, "EmptyUV"), false, false);
            }
        }
    }
    
    /// <summary>
    /// Adds slots from the current pool size up to num_p, so a second call adds only the missing
    /// ones. Slot i sits in band i/16, row (i%16)/4 and column i%4. Example: i=21 gets x+0.57 and
    /// y+2.6+0.6.
    /// </summary>
    private void  createAllProp(int num_p)
    {
        C_BagGoodsItem bagProp = null;
        int _prop_item = AllProp.Count;
        for ( int i = _prop_item; i < num_p; i ++ )
        {
            Vector3 v3_tmp = new Vector3();
            v3_tmp.x = this.Viewer.StartPoint.transform.position.x + i % this.maxObjPerPage % pageMaxNumPerLine * this.V_length;
            v3_tmp.y = this.Viewer.StartPoint.transform.position.y + i / maxObjPerPage * this.page_length + i % this.maxObjPerPage / this.pageMaxNumPerLine * this.H_length;
            v3_tmp.z = this.Viewer.StartPoint.transform.position.z;
            Transform _bagProp = (Transform)((Transform)Instantiate(this.Viewer.BagProp, v3_tmp, Quaternion.identity));
            // Parented under PropListParentObj so the slots move with the dragged list.
            _bagProp.parent = this.Viewer.PropListParentObj;
            bagProp = new C_BagGoodsItem();
            bagProp.Build(Msger, _bagProp.gameObject, transform);
            bagProp.SetDragBack(this.Viewer.PageDrag.gameObject);
            bagProp.SetBagItemCanDragobj(Viewer.CanDragObj, Viewer.DragBmpSpriteMeshUV);
            // Only the current-page band (slots 16-31) takes clicks; the neighboring bands only
            // show what a drag will bring into view.
            if ( 16 <= i && i < 32 )
            {
                bagProp.setClickEnable(true);
            }
            else
            {
                bagProp.setClickEnable(false);
            }
            this.AllProp.Add(bagProp);
        }
    }
}
