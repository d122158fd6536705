/*
 * Runs a market list screen. Start registers this object for market notifications and for the four
 * category buttons, and each button press is posted as a "main_on_event" click naming its
 * category. A "HxMarketInit" reply named "Init" creates one C_MarketItem per entry, laid out in
 * pages of six. Later category replies reuse those items, hide the extras, fill them with data and
 * rebuild the page drag and scroll bar. _vnum records the selected category for the button
 * highlight, and "MarketInfo" opens a C_MarketBuyInfo popup.
 */
using System;
using System.Collections;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_Market : MonoBehaviour
{
    public V_Market Viewer;
    public NotificationCenter Msger;
    /// <summary>
    /// Item controllers, created only by an "Init" reply; category replies and M_Destroy use this
    /// list, so an "Init" must come first.
    /// </summary>
    private ArrayList AllItems;
    /// <summary>
    /// Index of the highlighted button in Viewer's Type_button arrays: All 0, Hots 1, Groceries 2,
    /// Drugs 3. Init and MarketInfo leave it unchanged.
    /// </summary>
    private int _vnum;

    /// <summary>
    /// Horizontal offset of the second column, used for x even though the name says V.
    /// </summary>
    [NonSerialized]
    private static float V_length = 2.8f;
    /// <summary>
    /// Vertical step between the three rows of a page.
    /// </summary>
    [NonSerialized]
    private static float H_length = 1.2f;
    /// <summary>
    /// Vertical offset between pages, also passed to the page drag and the scroll bar.
    /// </summary>
    [NonSerialized]
    private static float page_length = 3.7f;
    /// <summary>
    /// Items per page; set_contents uses a literal 6 for the page count, so keep the two in step.
    /// </summary>
    [NonSerialized]
    private static int page_has_num = 6;

    /*
    -以下是M层的初始化
    */
    public virtual void Start()
    {
        init();
    }
    
    private void init()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "HxMarketInit");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxMarketShowClose");           //窗口打开和关闭
                // Announces readiness once this object's own observers are registered.
                NotificationCenter.DefaultCenter().PostNotification(this,"CreatePerfabDone");
        // All four buttons share on_release, which tells them apart by the GameObject in the
        // notification data.
        Viewer.HashMap["HotBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["AllBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["GroceriesBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["DrugsBtn"].Button.AddObserver(this, "on_release");
    }
    
    private void on_release(Notification e)
    {
        GameObject temp = e.data as GameObject;
        if (temp == Viewer.HashMap["HotBtn"].GameObj)
        {
            sendData("Hots", null);
        }
        else if (temp == Viewer.HashMap["AllBtn"].GameObj)
        {
            sendData("All", null);
        }
        else if (temp == Viewer.HashMap["GroceriesBtn"].GameObj)
        {
            sendData("Groceries", null);
        }
        else if (temp == Viewer.HashMap["DrugsBtn"].GameObj)
        {
            sendData("Drugs", null);
        }
    }
    ////
    //        显示界面
    ////
    public virtual void on_HxMarketShowClose(Notification e)
    {
        object EventThingsName = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(EventThingsName, "Show"))
        {
            // Layer 1 belongs to the market list; the buy popup raises it to 2 and sets it back to
            // 1 when it closes.
            ClickLayer.NowClickLayer = 1;
            Viewer.MarketGameObj.SetActive(true);
        }
        else if (RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
        {
            // Hiding does not deactivate MarketGameObj here; it only posts "On_Destory_Control".
            NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", null);
        }
    }

    private void HxMarketInit(Notification e)
    {
        object EventThingsName = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(EventThingsName, "Init"))
        {
            set_contents(e);
        }
        else if (RuntimeServices.EqualityOperator(EventThingsName, "All"))
        {
            set_contents(e);
            _vnum = 0;
        }
        else if (RuntimeServices.EqualityOperator(EventThingsName, "Hots"))
        {
            set_contents(e);
            _vnum = 1;
        }
        else if (RuntimeServices.EqualityOperator(EventThingsName, "Groceries"))
        {
            set_contents(e);
            _vnum = 2;
        }
        else if (RuntimeServices.EqualityOperator(EventThingsName, "Drugs"))
        {
            set_contents(e);
            _vnum = 3;
        }
        else if (RuntimeServices.EqualityOperator(EventThingsName, "MarketInfo"))
        {
            // The detail popup is parented to the viewer and filled from EventParam.
            C_MarketBuyInfo _buyinfo = new C_MarketBuyInfo();
            _buyinfo.Build(Msger, Viewer.transform);
            _buyinfo.Set_infoData((Reflect.field(e.data, "EventParam")));
        }

        // Runs after every "HxMarketInit" message, whatever its name. The selected button gets
        // SpriteY 282 and white text; the other three get 352 and orange text.
        for (int i = 0; i < 4; i++)
        {
            if (i == _vnum)
            {
                set_meshUV(Viewer.Type_button_trans_uv[i], 282);
                Viewer.Type_button_trans_txt[i].color = new Color(1, 1, 1, 1);
            }
            else
            {
                set_meshUV(Viewer.Type_button_trans_uv[i], 352);
                Viewer.Type_button_trans_txt[i].color = new Color(0.976f, 0.639f, 0.224f, 1);
            }
        }
    }

    private void set_meshUV(The_2D_Tile_Sprite_MeshUV _mesh, int _y)
    {
        _mesh.SpriteY = _y;
        _mesh.set_mesh_uv();
    }
    

    private void set_contents(Notification e)
    {
        object EventParam = Reflect.field(e.data, "EventParam");
        object itemsarry = null;
        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
        {
            // Without a GoodsList, EventParam's "length" only sets how many empty items to create,
            // and the page setup below is skipped.
            if (RuntimeServices.EqualityOperator(Reflect.field(EventParam, "GoodsList"), null))
            {
                int ItemsNums = RuntimeServices.UnboxInt32(Reflect.field(EventParam, "length"));

                Create_all_Ietm(ItemsNums);
                return;
            }
            else
            {
                itemsarry = (Reflect.field(EventParam, "GoodsList"));
                Create_all_Ietm(HxArray.getLength((Array)RuntimeServices.Coerce(itemsarry, typeof(Array))));
            }
        }
        else
        {
            // For category replies EventParam is the array itself, and existing items are shown or
            // hidden to match its length.
            itemsarry = (EventParam);
            Create_Ietm(HxArray.getLength((Array)RuntimeServices.Coerce(itemsarry, typeof(Array))));
        }
        double ItemsNums_2 = HxArray.getLength((Array)RuntimeServices.Coerce(itemsarry, typeof(Array)));
        // Page count is length/6 rounded up, e.g. 13 items give 3 pages and 0 items give 0.
        int PageNum = (int)Mathf.Ceil((float)System.Math.Ceiling(ItemsNums_2 / 6));
        Viewer.Page_drag.init_page_info(PageNum, 1, page_length);
        // Fills items in order, so AllItems must hold at least as many items as the array has
        // entries.
        for (int i = 0; i < ItemsNums_2; i++)
        {
            
            C_MarketItem item = AllItems[i] as C_MarketItem;
            item.Set_infoData(Viewer.Page_drag_Obj, HxArray.getChildByIndex((Array)RuntimeServices.Coerce(itemsarry, typeof(Array)), i));
        }
              // Scroll length is 3.5 per page, e.g. 3 pages give 10.5.
              object[] scroll_bar_init_data = new object[]{3.5f * PageNum, page_length, 1};  
              Viewer.Page_Drag_Bar_V.scroll_bar_init(scroll_bar_init_data);

    }


    /// <summary>
    /// Replaces AllItems with a new list of ItemsNums items, positioned under the page drag object.
    /// </summary>
    private void Create_all_Ietm(int ItemsNums)
    {
        AllItems = new ArrayList();


        for (int i = 0; i < ItemsNums; i++)
{

    Vector3 pos;
            // Example with i=7: 7%6=1 and 1%2=1 give start.x+2.8-0.18; 7/6=1 and 1/2=0 give
            // start.y+3.7. With i=4: x is start.x-0.18 and y is start.y+2*1.2.
            pos.x = Viewer.StartPoint.transform.position.x + i % (page_has_num) % 2 * V_length - 0.18f;
            pos.y = Viewer.StartPoint.transform.position.y + i / page_has_num * page_length + i % (page_has_num) / 2 * H_length;
            pos.z = 0;

            C_MarketItem item = new C_MarketItem();
            item.Build(Msger, Viewer.Page_drag_Obj.transform);
            item.Set_Pos(pos);
            AllItems.Add(item);
        }

        NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Market_List_Show_Area");   
    }
    /// <summary>
    /// Creates nothing: it shows the first ItemsNums items and hides the rest.
    /// </summary>
    private void Create_Ietm(int ItemsNums)
    {
        for (int i = 0; i < AllItems.Count; i++)
        {
            C_MarketItem item = AllItems[i] as C_MarketItem;
            if (i < ItemsNums)
            {
                item.SetViewerActive(true);
            }
            else
            {
                item.SetViewerActive(false);
            }
        }

    }

    /// <summary>
    /// Destroys each item's objects and empties the list.
    /// </summary>
    public virtual void M_Destroy()
    {
        for (int i = 0; i < AllItems.Count; i++)
        {
            C_MarketItem item = AllItems[i] as C_MarketItem;
            item.Destroy();
        }
        AllItems.Clear();
    }


    /// <summary>
    /// Builds a dynamic click event tagged "UIMarket" and posts it as "main_on_event".
    /// </summary>
    private void sendData(string EventThingsName, object EventParam)
    {
        DynamicObject ddd = new DynamicObject();
        Reflect.setField(ddd, "EventType", "click");
        Reflect.setField(ddd, "EventNode", "Market");
        Reflect.setField(ddd, "EventFrom", "UIMarket");
        Reflect.setField(ddd, "EventThingsName", EventThingsName);
        Reflect.setField(ddd, "EventParam", EventParam);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ddd);
    }
}
