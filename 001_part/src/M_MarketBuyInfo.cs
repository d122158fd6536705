/*
 * Runs the purchase popup for one market item. SetInfo fills the picture, description, level tag
 * and unit price from a dynamic data object. Plus and Reduction keep a quantity between 1 and 99
 * and show quantity times price. Buy posts a "main_on_event" click carrying the quantity and then
 * closes; Close, or a "Hide" sent as "on_HxMarketInfoShow", only closes. Closing destroys the
 * viewer and this object and sets ClickLayer back to 1.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_MarketBuyInfo : MonoBehaviour
{
    public V_MarketBuyInfo Viewer;
    public NotificationCenter Msger;
    /// <summary>
    /// Quantity to buy, kept in 1..99 by the buttons; SetInfo does not reset it.
    /// </summary>
    private int itemNum;
    /// <summary>
    /// Unit price, read from the field spelled "IteamPrice".
    /// </summary>
    private int ItemPrice;

    /// <summary>
    /// SpriteY rows for level tags. The array is static, so all instances share it.
    /// </summary>
    [NonSerialized]
    private static int[] arry_float = {279, 302, 325, 346, 368};
    /*
    -以下是M层的初始化
    */
    public M_MarketBuyInfo()
    {
        itemNum = 1;
    }

    public virtual void Start()
    {
        init();
    }

    private void init()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxMarketInfoShow");
        Viewer.HashMap["Plus"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["Reduction"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["Buy"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["Close"].Button.AddObserver(this, "on_release");
        // Rebuilds the shared array with the same five values.
        arry_float = new int[5];
        arry_float[0] = 279;
        arry_float[1] = 302;
        arry_float[2] = 325;
        arry_float[3] = 346;
        arry_float[4] = 368;
    }
    public virtual void SetInfo(object data)
    {
        // Raises the click layer to 2 while the popup is open.
        ClickLayer.NowClickLayer = 2;
        // Picture coordinates come from the nested "point" object's X and Y.
        Viewer.Market_Item_Info_pic.SpriteX = RuntimeServices.UnboxSingle((Reflect.field(Reflect.field(data, "point"), "X")));
        Viewer.Market_Item_Info_pic.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(data, "point"), "Y"));
        Viewer.Market_Item_Info_pic.set_mesh_uv();

        Viewer.Market_Item_Info_ColorFont.change_text(RuntimeServices.op_Addition((Reflect.field(data, "Content")) , string.Empty));
        // Resets the scroll and sets its end edge to the text height, so dragging covers the whole
        // description.
        Viewer.Market_Item_InfoList_Drag_Back.reset_page_pos();
        Viewer.Market_Item_InfoList_Drag_Back.set_end_edge_pos_dis(new Vector3(0, Viewer.Market_Item_Info_ColorFont.FontTotalHeight, 0));

        // A level of 0 or a missing level is false here and moves the tag to local y -20 instead
        // of 2.044738.
        if (RuntimeServices.ToBool(Reflect.field(data, "Level")))
        {
            type_tag(Viewer.LevelTag, RuntimeServices.UnboxInt32(Reflect.field(data, "Level")));
            float p = 2.044738f;
            Vector3 pos = Viewer.LevelTag.localPosition;
            pos.y = p;
            Viewer.LevelTag.localPosition = pos;
        }
        else
        {
            int p = -20;
            Vector3 pos = Viewer.LevelTag.localPosition;
            pos.y = p;
            Viewer.LevelTag.localPosition = pos;
        }


        ItemPrice = RuntimeServices.UnboxInt32(Reflect.field(data, "IteamPrice"));
        // Price text starts at the unit price; it only becomes quantity times price after a button
        // press.
        Viewer.Market_Item_Info_nums_text.text = (RuntimeServices.op_Addition(itemNum , string.Empty));
        Viewer.Market_Item_Info_prices_text.text = (RuntimeServices.op_Addition(ItemPrice ,  string.Empty));
                NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Market_Item_InfoList_Show_Area");
    }

    private void type_tag(Transform obj, Int32 t)
    {
        The_2D_Tile_Sprite_MeshUV temp = null;
        // Looks up the sprite component by its type name.
        temp = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        if (t >= 0 && t <= 10)
        {
           
                // Levels 1-5 use column 441 with row arry_float[t-1], e.g. 3 gives 325. Levels
                // 6-10 use column 477 with arry_float[t%6], e.g. 8 gives 325 and 10 gives 368.
                if(t>5)
                    temp.SpriteX = 477;
                else
                    temp.SpriteX = 441;

                if (t< 6)
                   
                    temp.SpriteY = arry_float[t % 6 - 1];
                else
                    temp.SpriteY = arry_float[t % 6];
            temp.set_mesh_uv();
        }
        else
        {
            // Levels outside 0..10 get the fixed sprite at 477,258.
            temp.SpriteX = 477;
            temp.SpriteY = 258;
            temp.set_mesh_uv();
        }
    }
    private void on_release(Notification e)
    {
        GameObject temp = e.data as GameObject;
        if (temp == Viewer.HashMap["Plus"].GameObj)
        {
            // Clamped at 99, e.g. 99 stays 99; the price text then shows, e.g., 15×3=45.
            itemNum++;
            if (itemNum >= 99)
                itemNum = 99;
            Viewer.Market_Item_Info_nums_text.text = (RuntimeServices.op_Addition(itemNum , string.Empty));
            Viewer.Market_Item_Info_prices_text.text = (RuntimeServices.op_Addition(ItemPrice * itemNum , string.Empty));
        }
        else if (temp == Viewer.HashMap["Reduction"].GameObj)
        {
            itemNum--;
            // Never goes below 1.
            if (itemNum <= 1)
                itemNum = 1;
            Viewer.Market_Item_Info_nums_text.text = (RuntimeServices.op_Addition(itemNum , string.Empty));
            Viewer.Market_Item_Info_prices_text.text = (RuntimeServices.op_Addition(ItemPrice * itemNum , string.Empty));
        }
        else if (temp == Viewer.HashMap["Buy"].GameObj)
        {
            // The event carries the chosen quantity, and the popup closes right after.
            sendData("Buy", itemNum);
            destory_myself();
        }
        else if (temp == Viewer.HashMap["Close"].GameObj)
        {
            destory_myself();
        }
    }
    //关闭窗口
    private void on_HxMarketInfoShow(Notification e)
    {
        object EventThingsName = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
        {
            destory_myself();
        }
    }
    private void destory_myself()
    {
        // Restores the market list's click layer before destroying the viewer and this object.
        ClickLayer.NowClickLayer = 1;
        Destroy(Viewer.gameObject);
        Destroy(this.gameObject);
    }
    /// <summary>
    /// Same event shape as the list screen's, but tagged "UIMarketInfo" so the two sources can be
    /// told apart.
    /// </summary>
    private void sendData(string EventThingsName, object EventParam)
    {
        DynamicObject ddd = new DynamicObject();
        Reflect.setField(ddd, "EventType", "click");
        Reflect.setField(ddd, "EventNode", "Market");
        Reflect.setField(ddd, "EventFrom", "UIMarketInfo");
        Reflect.setField(ddd, "EventThingsName", EventThingsName);
        Reflect.setField(ddd, "EventParam", EventParam);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ddd);
    }
}
