/*
 * Controls the strategy list page, whose four row controllers are built at Start, one for each
 * view entry from One to Four. on_HxManagementInit with ManageShow and on_HxManagementRefresh with
 * GoldRefresh both run ManageInit. ManageInit hides all four rows, then fills and shows one row
 * per item in the data array. Close and refresh presses are posted as Hide and GoldRefresh. The
 * page is shown by moving ManagerPage to the origin and hidden by moving it away, with
 * ClickLayer.NowClickLayer set to 2 or 0 to match.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using HashMap = Boo.Lang.Hash;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;
using Object = UnityEngine.Object;
using Input = UnityEngine.Input;
using LayerMask = UnityEngine.LayerMask;
[System.Serializable]
public class M_MainBoat_Manager : UnityEngine.MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    /// <summary>
    /// Holds the four row controllers in order; index i drives the view entry that
    /// get_contents_name(i) names.
    /// </summary>
    private System.Collections.ArrayList ManagerArrayList;
    private UnityEngine.GameObject ManagerPage_T;
    public M_MainBoat_Manager() {}
    public virtual void  Start()
    {
        M_MainBoat_Manager bar = this;
        bar.init();
    }
    /// <summary>
    /// manager_c_control runs first, so the rows exist before any observer can deliver data. Init
    /// and Hide listen on Msger; ShowClose and Refresh listen on the default center.
    /// </summary>
    private  void  init()
    {
        M_MainBoat_Manager bar = this;
        bar.manager_c_control();
        ManagerPage_T = Viewer.HashMap["ManagerPage"].GameObj;
        Viewer.HashMap["CloseBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["RefreshBtn"].Button.AddObserver(this, "on_release");
        Msger.AddObserver(this, "on_HxManagementInit");
        Msger.AddObserver(this, "on_HxManagementHide");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxManagementShowClose");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxManagementRefresh");
    }
    
    private  void  manager_c_control()
    {
        M_MainBoat_Manager bar = this;
        ManagerArrayList = new System.Collections.ArrayList();
        // The count 4 matches get_contents_name, which names only indices 0 to 3. Each
        // controller's name is Manger_strategy plus the entry name, for example
        // Manger_strategyTwo.
        for (int i = 0; i < 4; ++i)
        {
            C_MainBoat_Manager_strategy c_control = new C_MainBoat_Manager_strategy();
            c_control.Build(Msger, Viewer.HashMap[bar.get_contents_name(i)].GameObj, transform, Boo.Lang.Runtime.RuntimeServices.op_Addition("Manger_strategy", bar.get_contents_name(i)));
            ManagerArrayList.Add(c_control);
        }
    }
    
    /// <summary>
    /// ManageInit indexes this list, so it must not run after the list has been cleared here.
    /// </summary>
    public virtual void  M_Destroy()
    {
        for (int i = 0; i < 4; ++i)
        {
            ((ControlBase) (ManagerArrayList[i] as C_MainBoat_Manager_strategy)).Destroy();
        }
        ManagerArrayList.Clear();
    }
    
    /// <summary>
    /// Acts only on ManageShow, and also raises the click layer to 2 and brings the page to the
    /// origin.
    /// </summary>
    public virtual void  on_HxManagementInit(Notification e)
    {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "ManageShow"))
        {
            ManageInit(e);
            ClickLayer.NowClickLayer = 2;
            ManagerPage_T.transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
        }
        
    }
    
    /// <summary>
    /// Reloads the rows without changing the page position or the click layer.
    /// </summary>
    public virtual void  on_HxManagementRefresh(Notification e)
    {
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "GoldRefresh"))
        {
            ManageInit(e);
        }
        
    }
    
    /// <summary>
    /// Maps 0 to 3 onto One to Four; any other index returns null.
    /// </summary>
    private  string  get_contents_name(int Num)
    {
        string contents_name = null;
        int Num_switch_on = Num;
        switch (Num_switch_on)
        {
            case 0: 
                contents_name = "One";
                break;
            
            case 1: 
                contents_name = "Two";
                break;
            
            case 2: 
                contents_name = "Three";
                break;
            
            case 3: 
                contents_name = "Four";
                break;
            
        }
        return contents_name;
    }
    
    /// <summary>
    /// Expects EventParam to hold location and a data array of at most four items, one per
    /// controller. All rows are hidden first, so rows past the new count stay hidden. Example: with
    /// 2 items, One and Two are filled with row indices 1 and 2 and shown, while Three and Four
    /// stay hidden.
    /// </summary>
    public virtual void  ManageInit(Notification e)
    {
        M_MainBoat_Manager bar = this;
        object data = Reflect.field(e.data, "EventParam");
        int locationId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32((System.Object) Reflect.field(data, "location"));
        object businessData = Reflect.field(data, "data");
        int leng = HxArray.getLength(((Array) (Boo.Lang.Runtime.RuntimeServices.Coerce(businessData, typeof(Array)))));
        for (int i = 0; i < 4; ++i)
        {
            bar.set_gameobject_show_hide(Viewer.HashMap[bar.get_contents_name(i)].GameObj, false);
        }
        for (int i = 0; i < leng; ++i)
        {
            object child = HxArray.getChildByIndex(((Array) (Boo.Lang.Runtime.RuntimeServices.Coerce(businessData, typeof(Array)))), i);
            haxe.lang.DynamicObject currData = ((haxe.lang.DynamicObject) (Boo.Lang.Runtime.RuntimeServices.Coerce(child, typeof(haxe.lang.DynamicObject))));
            (ManagerArrayList[i] as C_MainBoat_Manager_strategy).BuildSetData(currData, locationId, i + 1);
            bar.set_gameobject_show_hide(Viewer.HashMap[bar.get_contents_name(i)].GameObj, true);
        }
    }
    /// <summary>
    /// Uses the same position-based hiding as the industry panel: y 0 shows the object and y -20000
    /// hides it.
    /// </summary>
    private  void  set_gameobject_show_hide(UnityEngine.GameObject obj, bool flag_s)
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
    
    public virtual void  on_HxManagementHide(Notification e)
    {
        M_MainBoat_Manager bar = this;
        bar.hide_transform();
    }
    
    /// <summary>
    /// Only the refresh and close button names lead to an event, and both send a null EventParam.
    /// </summary>
    public virtual void  on_release(Notification e)
    {
        M_MainBoat_Manager bar = this;
        string EventThingsName = ((UnityEngine.GameObject) (e.data as UnityEngine.GameObject)).name;
        if (EventThingsName == "BlackShop_business_strategy_refresh_btn")
        {
            bar.sendData("GoldRefresh", null);
        }
        else
        {
            if (EventThingsName == "BlackShop_business_strategy_close")
            {
                bar.sendData("Hide", null);
            }
            
        }
        
    }
    
    private  void  sendData(string EventThingsName, object EventParam)
    {
        haxe.lang.DynamicObject sendData = new haxe.lang.DynamicObject();
        Reflect.setField(sendData, "EventType", "click");
        Reflect.setField(sendData, "EventNode", "BlackShop");
        Reflect.setField(sendData, "EventFrom", "UIManage");
        Reflect.setField(sendData, "EventThingsName", EventThingsName);
        Reflect.setField(sendData, "EventParam", EventParam);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendData);
    }
    
    /// <summary>
    /// Listens on the default center; only Hide hides the page, while ManageShow and any other name
    /// are ignored.
    /// </summary>
    public virtual void  on_HxManagementShowClose(Notification e)
    {
        M_MainBoat_Manager bar = this;
        object EventThingsName = Reflect.field(e.data, "EventThingsName");
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "ManageShow"))
        {
            return ;
        }
        
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
        {
            bar.hide_transform();
        }
        
    }
    
    /// <summary>
    /// Undoes on_HxManagementInit: the click layer goes back to 0 and the page moves to (-1000,
    /// -1000, -1000).
    /// </summary>
    private  void  hide_transform()
    {
        ClickLayer.NowClickLayer = 0;
        ManagerPage_T.transform.localPosition = new UnityEngine.Vector3(-1000, -1000, -1000);
    }
}
