/*
 * Drives the hero equipment panel in the bag: it fills six equipment slots and the hero's stat
 * texts from "on_HxPeoplePropertyCenter" notifications, and turns slot clicks and drags into
 * "main_on_event" messages. Each occupied slot's item Id is kept in ids, so a later click or drag
 * can report both the Id and the slot Index. A click moves the ItemSelectedBg highlight onto the
 * slot and remembers the payload in p. If the slots are refilled while the highlight is shown,
 * that click is sent again. Dragging the selected slot, HeroModelChanged or RightItemSelected
 * clear the highlight by parking it at (-20,-20,-20). Start wires the Msger subscriptions and the
 * slot buttons, so Viewer and Msger must already be set by then.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_BagHeroPropertiesPanel : MonoBehaviour
{
    public V_BagHeroPropertiesPanel Viewer;

    public NotificationCenter Msger;

    /// <summary>
    /// True while a slot clicked in this panel is highlighted. HxBagFrameAccept_EquipInit checks it
    /// to decide whether to resend the stored click after a refill.
    /// </summary>
    private bool itemSelectedBgShow;

    /// <summary>
    /// Item Id per slot, indexed like AllCenterEq (six entries). An entry is written only when its
    /// slot receives an item with a HeadPoint.
    /// </summary>
    private string[] ids = new string[] { string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty };

    /// <summary>
    /// ButtonMove object of the slot clicked last. It is compared with dragBtn so that dragging the
    /// selected slot also clears the highlight.
    /// </summary>
    private GameObject selectBtn;

    /// <summary>
    /// Btn object of the slot pressed last, set by on_press. on_button_drag_over looks for the slot
    /// whose ButtonMove object equals it.
    /// </summary>
    private GameObject dragBtn;

    /// <summary>
    /// Payload {Id, Index} sent with the most recent Center_Drag.
    /// </summary>
    private DynamicObject dragP;

    /// <summary>
    /// Payload {Id, Index} of the last clicked slot. It stays null until the first click and is
    /// resent after each refill while itemSelectedBgShow holds.
    /// </summary>
    private DynamicObject p;

    public virtual void Start()
    {
        this.AddEventListeners();
        this.init();
    }

    public virtual void Destroy()
    {
    }

    /// <summary>
    /// Puts the panel's ParentObj at _pos.x and 4 units above _pos.y, keeping its z. Each axis goes
    /// through a copy because Transform.position returns a struct.
    /// </summary>
    public virtual void Show(Vector3 _pos)
    {
        Vector3 parentPos = this.Viewer.ParentObj.position;
        parentPos.x = _pos.x;
        this.Viewer.ParentObj.position = parentPos;
        parentPos = this.Viewer.ParentObj.position;
        parentPos.y = _pos.y + 4;
        this.Viewer.ParentObj.position = parentPos;
    }

    public virtual void AddEventListeners()
    {
        Msger.AddObserver(this, "on_HxPeoplePropertyCenter");
        Msger.AddObserver(this, "RightItemSelected");
        Msger.AddObserver(this, "HeroModelChanged");
        // Tells the owner on Msger that this child is ready, tagged "c_property".
        Msger.PostNotification(this, "childrenModelCreateDone", "c_property");
    }

    /// <summary>
    /// For every slot, sets up its ButtonMove to drag using the shared drag object and drag sprite.
    /// It then subscribes to click and drag-over from the ButtonMove and to press from Btn.
    /// </summary>
    private void init()
    {
        ButtonMoveParamObj _params;
        int i = 0;
        int length = this.Viewer.AllCenterEq.Length;
        while (i < length)
        {
            _params = new ButtonMoveParamObj();
            _params.CanDragObj = this.Viewer.BagItemCanDragobj;
            _params.DragBmpSpriteMeshUV = this.Viewer.BagDragBmpobj;
            this.Viewer.AllCenterEq[i].ButtonMove.SetDragObject(_params, false);
            this.Viewer.AllCenterEq[i].ButtonMove.AddObserver(this, "on_button_click");
            this.Viewer.AllCenterEq[i].ButtonMove.AddObserver(this, "on_button_drag_over");
            this.Viewer.AllCenterEq[i].Btn.AddObserver(this, "on_press");
            i++;
        }
    }

    private void on_HxPeoplePropertyCenter(Notification e)
    {
        // "Bag" and "Strengthen" both fill the panel from EventParam and differ only in the menu_f
        // value (1 or 2). Any other EventNode is ignored.
        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), "Bag"))
        {
            this.HxBagFrameAccept_EquipInit((DynamicObject)Reflect.field(e.data, "EventParam"), 1);
            return;
        }
        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), "Strengthen"))
        {
            this.HxBagFrameAccept_EquipInit((DynamicObject)Reflect.field(e.data, "EventParam"), 2);
            return;
        }
    }

    /// <summary>
    /// Records the pressed slot's Btn as dragBtn. A press from an object that is not a slot leaves
    /// dragBtn as it was.
    /// </summary>
    private void on_press(Notification e)
    {
        int i = 0;
        int length = this.Viewer.AllCenterEq.Length;
        while (i < length)
        {
            if (RuntimeServices.EqualityOperator(this.Viewer.AllCenterEq[i].Btn.gameObject, e.data))
            {
                this.dragBtn = (GameObject)e.data;
            }
            i++;
        }
    }

    /// <summary>
    /// Slots 0 to 5 are filled from the Equip array, matching the six ids entries. EmptyUV is used
    /// for any slot whose entry has no HeadPoint.
    /// </summary>
    private void HxBagFrameAccept_EquipInit(DynamicObject _v, int menu_f)
    {
        int i = 0;
        while (i <= 5)
        {
            this.HxBagFrameAccept_Equip(i, (DynamicObject)HxArray.getChildByIndex((Array)Reflect.field(_v, "Equip"), i), (DynamicObject)Reflect.field(_v, "EmptyUV"), menu_f);
            i++;
        }
        this.HxBagFrameAccept_Equip_TXT(_v);
        // Resending the last click lets the receiver refresh the selection against the new data.
        // Without a shown selection, the highlight is parked instead.
        if (null != this.p && this.itemSelectedBgShow)
        {
            this.sendMessage((object)(this.p), "UIBagFrameCenter", "Center_Click");
            return;
        }
        this.Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
    }

    /// <summary>
    /// An entry with a truthy HeadPoint gets click layer 1, its sprite UV from HeadPoint X/Y and
    /// its Id recorded. Otherwise the slot shows the empty UV, has combine flag 0, hides its level
    /// text and gets click layer 0.
    /// </summary>
    private void HxBagFrameAccept_Equip(int num, DynamicObject _v, DynamicObject _emp, int menu_f)
    {
        DynamicObject _HeadPoint;
        Vector3 levelPos;
        Common_arrow_Combine comm_bg = ((Common_arrow_Combine)this.Viewer.AllCenterEq[num].ArrowObj.GetComponent("Common_arrow_Combine"));
        if (RuntimeServices.ToBool(Reflect.field(_v, "HeadPoint")))
        {
            this.Viewer.AllCenterEq[num].Btn.MyClickLayer = 1;
            _HeadPoint = (DynamicObject)(Reflect.field(_v, "HeadPoint"));
            this.Viewer.AllCenterEq[num].BmpSpriteMeshUV.SpriteX = (float)((RuntimeServices.UnboxSingle(Reflect.field(_HeadPoint, "X"))));
            this.Viewer.AllCenterEq[num].BmpSpriteMeshUV.SpriteY = (float)((RuntimeServices.UnboxSingle(Reflect.field(_HeadPoint, "Y"))));
            this.Viewer.AllCenterEq[num].BmpSpriteMeshUV.set_mesh_uv();
            // Without a Combine field, the arrow keeps whatever combine flag it had before.
            if (Reflect.hasField(_v, "Combine"))
            {
                comm_bg.set_commbine_flag(RuntimeServices.UnboxInt32(Reflect.field(_v, "Combine")));
            }
            // A nonzero level places the level text at local y 0.1209023. Level 0 moves it to y
            // -30.
            if (!RuntimeServices.EqualityOperator(Reflect.field(_v, "Level"), 0))
            {
                this.Viewer.AllCenterEq[num].LevelText.text = ("+" + Reflect.field(_v, "Level"));
                levelPos = this.Viewer.AllCenterEq[num].LevelText.transform.localPosition;
                levelPos.y = 0.1209023f;
                this.Viewer.AllCenterEq[num].LevelText.transform.localPosition = levelPos;
            }
            else
            {
                this.Viewer.AllCenterEq[num].LevelText.text = string.Empty;
                levelPos = this.Viewer.AllCenterEq[num].LevelText.transform.localPosition;
                levelPos.y = -30f;
                this.Viewer.AllCenterEq[num].LevelText.transform.localPosition = levelPos;
            }
            // This always overwrites the text set above with a coloured "+Level", red for IsDeify
            // and yellow otherwise. So a level 0 item still carries "+0" text but sits at y -30.
            if (RuntimeServices.ToBool(Reflect.field(_v, "IsDeify")))
            {
                this.Viewer.AllCenterEq[num].LevelText.text = ColorFont.getColorTextByQuality("Red", ("+" + Reflect.field(_v, "Level")));
            }
            else
            {
                this.Viewer.AllCenterEq[num].LevelText.text = ColorFont.getColorTextByQuality("Yellow", ("+" + Reflect.field(_v, "Level")));
            }
            this.ids[num] = ((string)Reflect.field(_v, "Id"));
            return;
        }
        this.Viewer.AllCenterEq[num].BmpSpriteMeshUV.SpriteX = (float)((RuntimeServices.UnboxSingle(Reflect.field(_emp, "X"))));
        this.Viewer.AllCenterEq[num].BmpSpriteMeshUV.SpriteY = (float)((RuntimeServices.UnboxSingle(Reflect.field(_emp, "Y"))));
        this.Viewer.AllCenterEq[num].BmpSpriteMeshUV.set_mesh_uv();
        comm_bg.set_commbine_flag(0);
        levelPos = this.Viewer.AllCenterEq[num].LevelText.transform.localPosition;
        levelPos.y = -30f;
        this.Viewer.AllCenterEq[num].LevelText.transform.localPosition = levelPos;
        this.Viewer.AllCenterEq[num].LevelText.text = string.Empty;
        this.Viewer.AllCenterEq[num].Btn.MyClickLayer = 0;
    }

    /// <summary>
    /// Every slot is checked without breaking. On a match: store selectBtn and p, send
    /// Center_Click, move the highlight to the slot's BgObj offset by (-0.023, -0.056, -0.1), post
    /// LeftitemSelected false, and mark the highlight shown.
    /// </summary>
    private void on_button_click(Notification e)
    {
        int i = 0;
        int length = this.Viewer.AllCenterEq.Length;
        while (i < length)
        {
            if (RuntimeServices.EqualityOperator(this.Viewer.AllCenterEq[i].ButtonMove.gameObject, e.data))
            {
                this.selectBtn = (GameObject)e.data;
                this.p = new DynamicObject();
                Reflect.setField(this.p, "Id", this.ids[i]);
                Reflect.setField(this.p, "Index", i);
                this.sendMessage((object)(this.p), "UIBagFrameCenter", "Center_Click");
                Vector3 bgPos = this.Viewer.ItemSelectedBg.position;
                bgPos.x = this.Viewer.AllCenterEq[i].BgObj.position.x - 0.023f;
                this.Viewer.ItemSelectedBg.position = bgPos;
                bgPos = this.Viewer.ItemSelectedBg.position;
                bgPos.y = this.Viewer.AllCenterEq[i].BgObj.position.y - 0.056f;
                this.Viewer.ItemSelectedBg.position = bgPos;
                bgPos = this.Viewer.ItemSelectedBg.position;
                bgPos.z = this.Viewer.AllCenterEq[i].BgObj.position.z - 0.1f;
                this.Viewer.ItemSelectedBg.position = bgPos;
                this.Msger.PostNotification(this, "LeftitemSelected", false);
                this.itemSelectedBgShow = true;
            }
            i++;
        }
    }

    /// <summary>
    /// Clears the highlight; RightItemSelected below does exactly the same.
    /// </summary>
    private void HeroModelChanged(Notification e)
    {
        this.itemSelectedBgShow = false;
        this.Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
    }

    private void RightItemSelected(Notification e)
    {
        this.itemSelectedBgShow = false;
        this.Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
    }

    private void on_button_drag_over(Notification e)
    {
        // Drops ending at x 5 or less are ignored. For example, EndPos.x 5 returns here, while 5.1
        // goes on.
        if (5f >= ((Vector3)Reflect.field(e.data, "EndPos")).x)
        {
            return;
        }
        int i = 0;
        int length = this.Viewer.AllCenterEq.Length;
        while (i < length)
        {
            // dragBtn holds a Btn object, so a slot matches only when its ButtonMove is on that
            // same GameObject.
            if (this.Viewer.AllCenterEq[i].ButtonMove.gameObject == this.dragBtn)
            {
                this.dragP = new DynamicObject();
                Reflect.setField(this.dragP, "Id", this.ids[i]);
                Reflect.setField(this.dragP, "Index", i);
                this.sendMessage((object)(this.dragP), "UIBagFrameCenter", "Center_Drag");
                // Dragging the selected slot removes the highlight and posts LeftitemSelected
                // true.
                if (this.dragBtn == this.selectBtn)
                {
                    this.Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
                    this.Msger.PostNotification(this, "LeftitemSelected", true);
                    this.itemSelectedBgShow = false;
                }
            }
            i++;
        }
    }

    /// <summary>
    /// Wraps the parameters as a "click" event from node "Bag" and posts it as "main_on_event" on
    /// the default center, not on Msger.
    /// </summary>
    private void sendMessage(object _param, string _from, string _thingsName)
    {
        DynamicObject Data = new DynamicObject();
        Reflect.setField(Data, "EventType", "click");
        Reflect.setField(Data, "EventNode", "Bag");
        Reflect.setField(Data, "EventFrom", _from);
        Reflect.setField(Data, "EventThingsName", _thingsName);
        Reflect.setField(Data, "EventParam", _param);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", Data);
    }

    /// <summary>
    /// The name is coloured by the quality given in Color. The eight stats are each turned into
    /// text with ToString and drawn in #f2f1a7.
    /// </summary>
    private void HxBagFrameAccept_Equip_TXT(DynamicObject _v)
    {
        string COLOR = (string)Reflect.field(_v, "Color");
        this.Viewer.NameText.text = ColorFont.getColorTextByQuality(COLOR, (string)Reflect.field(_v, "Name"));
        this.Viewer.SpeedText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Speed").ToString());
        this.Viewer.AttackText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Attack").ToString());
        this.Viewer.CritText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Crit").ToString());
        this.Viewer.HealthText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Health").ToString());
        this.Viewer.MissText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Miss").ToString());
        this.Viewer.ArmorText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Armor").ToString());
        this.Viewer.IgnoreText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Ignore").ToString());
        this.Viewer.AccuracyText.text = ColorFont.getColorText("#f2f1a7", Reflect.field(_v, "Accuracy").ToString());
    }
}
