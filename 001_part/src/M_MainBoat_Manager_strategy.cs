/*
 * Drives one row of the strategy list. Start caches the hero picture, cost text and description
 * component, and creates a payload that is reused. set_send_data fills the row's display from a
 * data object and stores location, row index and gold in that payload. Pressing the work button
 * posts a Choose click event that carries the payload, so set_send_data has to run first for the
 * payload to hold any fields.
 */
using System;
using Boo.Lang.Runtime;
using HashMap = Boo.Lang.Hash;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;
using Object = UnityEngine.Object;
using Input = UnityEngine.Input;
using LayerMask = UnityEngine.LayerMask;
[System.Serializable]
public class M_MainBoat_Manager_strategy : UnityEngine.MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    private UnityEngine.GameObject HeroPic_T;
    private UnityEngine.TextMesh Costtext;
    private ColorTextMain tipInfoTextJS;
    /// <summary>
    /// Overwritten by each set_send_data call, so a press sends the values of the latest call.
    /// </summary>
    private haxe.lang.DynamicObject sendData;
    public M_MainBoat_Manager_strategy() {}
    public virtual void  Start()
    {
        M_MainBoat_Manager_strategy bar = this;
        bar.init();
    }
    private  void  init()
    {
        Viewer.HashMap["WorkBtn"].Button.AddObserver(this, "on_release");
        HeroPic_T = Viewer.HashMap["HeroPic"].GameObj;
        Costtext = Viewer.HashMap["CostText"].text;
        tipInfoTextJS = ((ColorTextMain) ( (Viewer.HashMap["Contents"].GameObj.GetComponent("ColorTextMain"))));
        sendData = new haxe.lang.DynamicObject();
    }
    
    /// <summary>
    /// The description is the markup prefix, then time, a fixed label and content. Example: gold 30
    /// gives the cost prefix followed by 30, while gold 0 or less leaves only blank spaces.
    /// </summary>
    public virtual void  set_send_data(haxe.lang.DynamicObject ev, int _id, int _index)
    {
        int gold = Boo.Lang.Runtime.RuntimeServices.UnboxInt32((System.Object) Reflect.field(ev, "gold"));
        tipInfoTextJS.change_text(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.058><c:ffffff>", Reflect.field(ev, "time")), "分钟产出"), Reflect.field(ev, "content")));
        if (gold > 0)
        {
            Costtext.text = Boo.Lang.Runtime.RuntimeServices.op_Addition("消耗钻石：", Reflect.field(ev, "gold"));
        }
        else
        {
            Costtext.text = "   ";
        }
        
        object point = Reflect.field(ev, "point");
        The_2D_Tile_Sprite_MeshUV PicUV = ((The_2D_Tile_Sprite_MeshUV) (((UnityEngine.Component) HeroPic_T.transform).GetComponent("The_2D_Tile_Sprite_MeshUV")));
        PicUV.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle((System.Object) Reflect.field(point, "X"));
        PicUV.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle((System.Object) Reflect.field(point, "Y"));
        PicUV.set_mesh_uv();
        Reflect.setField(sendData, "location", _id);
        Reflect.setField(sendData, "locInd", _index);
        Reflect.setField(sendData, "gold", gold);
    }
    
    /// <summary>
    /// The local sendData hides the field; this.sendData is the shared payload, so every press
    /// sends that same object inside a new envelope.
    /// </summary>
    public virtual void  on_release(Notification e)
    {
        haxe.lang.DynamicObject sendData = new haxe.lang.DynamicObject();
        Reflect.setField(sendData, "EventType", "click");
        Reflect.setField(sendData, "EventNode", "BlackShop");
        Reflect.setField(sendData, "EventFrom", "UIManage");
        Reflect.setField(sendData, "EventThingsName", "Choose");
        Reflect.setField(sendData, "EventParam", this.sendData);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendData);
    }
}
