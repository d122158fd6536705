/*
 * Shows one industry slot in one of four states, taken from a dynamic data object, and turns its
 * button presses into notifications. setDynamicOjbect reads the state, location and display fields
 * and looks up nested views by key under Viewer. It then adds on_release as an observer on the
 * buttons and shows or hides panel groups by moving them up or down. on_release maps the pressed
 * object's name to an action keyword, which click_open_btn posts on the default notification
 * center with the stored locationId. setDynamicOjbect has to run before any press, because
 * on_release reads Slip_t and click_open_btn reads locationId, and both are set there.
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
public class M_MainBoat_Industry : UnityEngine.MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    /// <summary>
    /// Built on the first setDynamicOjbect call with state 2 or 3 and reused by later calls; it
    /// stays null if neither state is ever seen, and M_Destroy checks for that.
    /// </summary>
    private C_TimerDown TimerDownControl;
    /// <summary>
    /// Copied from the location field in setDynamicOjbect; it is sent as EventParam with every
    /// action and as the payload of on_Industry_locationId.
    /// </summary>
    private int locationId;
    /// <summary>
    /// Set in setDynamicOjbect; on_release ignores presses while back_is_sliping returns true.
    /// </summary>
    private Slip Slip_t;
    public M_MainBoat_Industry() {}
    public virtual void  Start()
    {
        
    }
    
    /// <summary>
    /// Releases the countdown helper only if one was built; it does nothing when the slot never
    /// reached state 2 or 3.
    /// </summary>
    public virtual void  M_Destroy()
    {
        if (!(TimerDownControl == null))
        {
            TimerDownControl.Destroy();
        }
        
    }
    
    /// <summary>
    /// Expects p to carry integer state and location fields. State 0 to 3 picks a layout; any other
    /// value only adds the observers and leaves every panel where it was.
    /// </summary>
    public virtual void  setDynamicOjbect(Slip _slip_t, haxe.lang.DynamicObject p)
    {
        M_MainBoat_Industry bar = this;
        Slip_t = _slip_t;
        int state = Boo.Lang.Runtime.RuntimeServices.UnboxInt32((System.Object) Reflect.field(p, "state"));
        string typename = ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(p, "typename"), typeof(string))));
        locationId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32((System.Object) Reflect.field(p, "location"));
        // The lookups walk a view tree: Viewer holds Open and UnOpen; Open holds ManagerBtn and
        // Opening; Opening holds ContentText, IngEnd and Ing; IngEnd holds the harvest button and
        // rob tag; Ing holds the acceleration button and time text. Each key must exist, since
        // every result is dereferenced at once.
        UnityEngine.GameObject Open_T = Viewer.HashMap["Open"].GameObj;
        V_MainBoat OpenControl = ((V_MainBoat) (Viewer.HashMap["Open"].View));
        UnityEngine.GameObject ManagerButton_T = OpenControl.HashMap["ManagerBtn"].GameObj;
        GuiButtonWithEvent ManagerButton = OpenControl.HashMap["ManagerBtn"].Button;
        UnityEngine.GameObject Opening_T = OpenControl.HashMap["Opening"].GameObj;
        V_MainBoat OpeningControl = ((V_MainBoat) (OpenControl.HashMap["Opening"].View));
        UnityEngine.TextMesh ContentText = ((UnityEngine.TextMesh) (OpeningControl.HashMap["ContentText"].text));
        UnityEngine.GameObject IngEndP_T = OpeningControl.HashMap["IngEnd"].GameObj;
        UnityEngine.GameObject IngP_T = OpeningControl.HashMap["Ing"].GameObj;
        V_MainBoat IngEndControl = ((V_MainBoat) (OpeningControl.HashMap["IngEnd"].View));
        V_MainBoat IngControl = ((V_MainBoat) (OpeningControl.HashMap["Ing"].View));
        UnityEngine.GameObject HarvestButton_T = IngEndControl.HashMap["HarvestBtn"].GameObj;
        GuiButtonWithEvent HarvestButton = IngEndControl.HashMap["HarvestBtn"].Button;
        UnityEngine.GameObject RobPic_T = IngEndControl.HashMap["RobTag"].GameObj;
        UnityEngine.GameObject AccelerationButton_T = IngControl.HashMap["AccelerationBtn"].GameObj;
        GuiButtonWithEvent AccelerationButton = IngControl.HashMap["AccelerationBtn"].Button;
        // The key TiemText is used here and again when the timer is built, so both must match the
        // name registered in the view.
        UnityEngine.TextMesh TimeText = ((UnityEngine.TextMesh) (IngControl.HashMap["TiemText"].text));
        UnityEngine.GameObject Unopen_T = Viewer.HashMap["UnOpen"].GameObj;
        V_MainBoat UnOpenControl = ((V_MainBoat) (Viewer.HashMap["UnOpen"].View));
        UnityEngine.GameObject UnOpenButton_T = UnOpenControl.HashMap["OpenBtn"].GameObj;
        GuiButtonWithEvent UnOpenButton = UnOpenControl.HashMap["OpenBtn"].Button;
        UnityEngine.TextMesh UnbtnStatu = UnOpenControl.HashMap["OpenBtn"].text;
        // All buttons report to one handler, which tells them apart by the pressed object's name.
        ManagerButton.AddObserver(this, "on_release");
        AccelerationButton.AddObserver(this, "on_release");
        HarvestButton.AddObserver(this, "on_release");
        ManagerButton.AddObserver(this, "on_release");
        UnOpenButton.AddObserver(this, "on_release");
        switch (state)
        {
            // State 0, not opened: only the UnOpen group shows, and its button is styled by
            // isGray, with 72 passed as the sprite row for the non-gray look.
            case 0: 
                bool flag_s = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean((System.Object) Reflect.field(p, "isGray"));
                bar.Click_Open_Button_Statu(UnOpenButton_T, UnbtnStatu, 72, flag_s);
                set_gameobject_show_hide(Unopen_T, true);
                set_gameobject_show_hide(Open_T, false);
                break;
            
            // State 1, opened and idle: the Open group and its manager button show, while the
            // Opening details stay hidden.
            case 1: 
                set_gameobject_show_hide(Open_T, true);
                set_gameobject_show_hide(ManagerButton_T, true);
                set_gameobject_show_hide(Unopen_T, false);
                set_gameobject_show_hide(Opening_T, false);
                break;
            
            // State 2, running: the Ing part with the countdown shows and IngEnd is hidden;
            // downtime and tagTime are passed to the timer unchanged.
            case 2: 
                double downtime = Boo.Lang.Runtime.RuntimeServices.UnboxDouble((System.Object) Reflect.field(p, "downtime"));
                double tagTime = Boo.Lang.Runtime.RuntimeServices.UnboxDouble((System.Object) Reflect.field(p, "tagTime"));
                // Kept in the field, so later refreshes reuse the same countdown rather than
                // building another one.
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(TimerDownControl, null))
                {
                    TimerDownControl = new C_TimerDown();
                    TimerDownControl.Build(Msger, IngControl.HashMap["TiemText"].GameObj, transform, "timeText");
                }
                
                TimerDownControl.SetTimeDonwStar(true, downtime, tagTime, ((UnityEngine.TextMesh) (IngControl.HashMap["TiemText"].text)));
                // The contents text is colored according to the color field.
                ContentText.text = ColorFont.getColorTextByQuality(((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(p, "color"), typeof(string)))), ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(p, "contents"), typeof(string)))));
                set_gameobject_show_hide(Open_T, true);
                set_gameobject_show_hide(Opening_T, true);
                set_gameobject_show_hide(IngP_T, true);
                set_gameobject_show_hide(Unopen_T, false);
                set_gameobject_show_hide(ManagerButton_T, false);
                set_gameobject_show_hide(IngEndP_T, false);
                break;
            
            // State 3, finished: the timer is switched off with zero times, IngEnd with the
            // harvest button shows, and the rob tag shows unless robCount equals 0.
            case 3: 
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(p, "robCount"), 0))
                {
                    set_gameobject_show_hide(RobPic_T, false);
                }
                else
                {
                    set_gameobject_show_hide(RobPic_T, true);
                }
                
                // The timer has to exist here as well, so that it can be switched off even when
                // the slot enters state 3 without passing through state 2.
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(TimerDownControl, null))
                {
                    TimerDownControl = new C_TimerDown();
                    TimerDownControl.Build(Msger, IngControl.HashMap["TiemText"].GameObj, transform, "timeText");
                }
                
                TimerDownControl.SetTimeDonwStar(false, 0, 0, ((UnityEngine.TextMesh) (IngControl.HashMap["TiemText"].text)));
                ContentText.text = ColorFont.getColorTextByQuality(((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(p, "color"), typeof(string)))), ((string) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(p, "contents"), typeof(string)))));
                set_gameobject_show_hide(Open_T, true);
                set_gameobject_show_hide(IngEndP_T, true);
                set_gameobject_show_hide(Opening_T, true);
                set_gameobject_show_hide(Unopen_T, false);
                set_gameobject_show_hide(ManagerButton_T, false);
                set_gameobject_show_hide(IngP_T, false);
                break;
            
        }
    }
    /// <summary>
    /// e.data must be the pressed GameObject. Names come in five resource variants per action; the
    /// clickopen, management, harvest and acceleration suffixes map to Open, ManageShow, Gain and
    /// UpSpeed, and any other name does nothing.
    /// </summary>
    private  void  on_release(Notification e)
    {
        M_MainBoat_Industry bar = this;
        if (Slip_t.back_is_sliping())
        {
            return ;
        }
        
        string EventThingsName = ((UnityEngine.GameObject) (e.data as UnityEngine.GameObject)).name;
        if (EventThingsName == "BlackShop_industry_copper_clickopen_btn" || EventThingsName == "BlackShop_industry_exp_clickopen_btn" || EventThingsName == "BlackShop_industry_manua_clickopen_btn" || EventThingsName == "BlackShop_industry_meritorious_service_clickopen_btn" || EventThingsName == "BlackShop_industry_star_stone_clickopen_btn")
        {
            bar.click_open_btn("Open");
            // Open also sends the location on this panel's own Msger, asynchronously through a
            // coroutine, after the main event has been posted.
            StartCoroutine_Auto(Msger.AsynPostNotification(this, "on_Industry_locationId", locationId));
        }
        else
        {
            if (EventThingsName == "BlackShop_industry_copper_management_btn" || EventThingsName == "BlackShop_industry_exp_management_btn" || EventThingsName == "BlackShop_industry_manua_management_btn" || EventThingsName == "BlackShop_industry_meritorious_service_management_btn" || EventThingsName == "BlackShop_industry_star_stone_management_btn")
            {
                bar.click_open_btn("ManageShow");
            }
            else
            {
                if (EventThingsName == "BlackShop_industry_copper_harvest" || EventThingsName == "BlackShop_industry_exp_harvest" || EventThingsName == "BlackShop_industry_manua_harvest" || EventThingsName == "BlackShop_industry_meritorious_service_harvest" || EventThingsName == "BlackShop_industry_star_stone_harvest")
                {
                    bar.click_open_btn("Gain");
                }
                else
                {
                    if (EventThingsName == "BlackShop_industry_copper_acceleration" || EventThingsName == "BlackShop_industry_exp_acceleration" || EventThingsName == "BlackShop_industry_manua_acceleration" || EventThingsName == "BlackShop_industry_meritorious_service_acceleration" || EventThingsName == "BlackShop_industry_star_stone_acceleration")
                    {
                        bar.click_open_btn("UpSpeed");
                    }
                    
                }
                
            }
            
        }
        
    }
    
    /// <summary>
    /// Packs a click event for the BlackShop node from UIBlackShopIndustry. Example: pressing the
    /// copper harvest button at location 5 posts EventThingsName Gain and EventParam 5 to
    /// main_on_event.
    /// </summary>
    private  void  click_open_btn(string EventThingsName)
    {
        haxe.lang.DynamicObject sendData = new haxe.lang.DynamicObject();
        Reflect.setField(sendData, "EventType", "click");
        Reflect.setField(sendData, "EventNode", "BlackShop");
        Reflect.setField(sendData, "EventFrom", "UIBlackShopIndustry");
        Reflect.setField(sendData, "EventThingsName", EventThingsName);
        Reflect.setField(sendData, "EventParam", locationId);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendData);
    }
    
    /// <summary>
    /// A true flag picks the gray label color and sprite row 285; a false flag picks yellow and the
    /// caller's _Y.
    /// </summary>
    private  void  Click_Open_Button_Statu(UnityEngine.GameObject objec, UnityEngine.TextMesh textO, int _Y, bool flag)
    {
        UnityEngine.Transform UnopenBtnStatu = objec.transform;
        // The button object must carry a The_2D_Tile_Sprite_MeshUV component, which is found by
        // its type name string.
        The_2D_Tile_Sprite_MeshUV PicUV = ((The_2D_Tile_Sprite_MeshUV) (((UnityEngine.Component) UnopenBtnStatu).GetComponent("The_2D_Tile_Sprite_MeshUV")));
        if (flag)
        {
            textO.text = "<color=#e5e5e5>点击开启</color>";
            PicUV.SpriteY = 285;
        }
        else
        {
            textO.text = "<color=#FFFF00>点击开启</color>";
            PicUV.SpriteY = _Y;
        }
        
        PicUV.set_mesh_uv();
    }
    
    /// <summary>
    /// Finds the child at path url under this object and sets its sprite cell from the X and Y of
    /// p.icon.
    /// </summary>
    private  void  pic_position_set(string url, haxe.lang.DynamicObject p)
    {
        The_2D_Tile_Sprite_MeshUV PicUV = ((The_2D_Tile_Sprite_MeshUV) (((UnityEngine.Component) ((UnityEngine.Component) this).transform.Find(url)).GetComponent("The_2D_Tile_Sprite_MeshUV")));
        haxe.lang.DynamicObject p1 = ((haxe.lang.DynamicObject) (Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(p, "icon"), typeof(haxe.lang.DynamicObject))));
        PicUV.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle((System.Object) Reflect.field(p1, "X"));
        PicUV.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle((System.Object) Reflect.field(p1, "Y"));
        PicUV.set_mesh_uv();
    }
    
    /// <summary>
    /// Shows or hides by position only: true sets local y to 0 and false sets it to -20000, keeping
    /// x and z, so the object stays active. Example: (3, 7, 1) becomes (3, 0, 1) or (3, -20000, 1).
    /// </summary>
    public virtual void  set_gameobject_show_hide(UnityEngine.GameObject obj, bool flag_s)
    {
        UnityEngine.Transform obj_t = obj.transform;
        if (flag_s)
        {
            UnityEngine.Vector3 position = obj_t.localPosition;
            position.y = 0;
            obj_t.localPosition = position;
        }
        else
        {
            UnityEngine.Vector3 position = obj_t.localPosition;
            position.y = -20000;
            obj_t.localPosition = position;
        }
        
    }
}
