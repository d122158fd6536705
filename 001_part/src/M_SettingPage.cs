/*
 * Runs a settings window made of several sub-pages, driven by NotificationCenter messages. Start
 * builds seven sub-controls, then subscribes to the default center. Each sub-control gets Msger, a
 * child object looked up in Viewer.HashMap, and this object's transform. Messages named
 * "on_setting_page_message_come" are routed by their EventFrom field: they show or hide the
 * window, or switch to a sub-page and forward the payload under a numbered message name.
 * "localMsgCome" carries a page name, which setPageShow uses to move that page to the "WindowPos"
 * anchor and park the other pages off-screen.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;
[Serializable]
public class M_SettingPage : MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    private C_SettingTopButton C_SettingTopButton;
    private C_SettingVIP C_SettingVIP;
    private C_SettingAddTip C_SettingAddTip;
    private C_SettingPH C_SettingPH;
    private C_SettingAccount C_SettingAccount;
    private C_SettingSys C_SettingSys;
    private C_SettingCommit C_SettingCommit;
    /// <summary>
    /// Click layer written to ClickLayer.NowClickLayer when the window is shown; hiding writes 0
    /// instead.
    /// </summary>
    private int CurPageLayer = 1;
    /// <summary>
    /// Pages that setPageShow moves. The loop there visits exactly five indices, so this array
    /// needs five names, each a Viewer.HashMap key. Objects built in init_Setting but not listed
    /// here ("PageTip", "VIP", "HealthPage") are never moved.
    /// </summary>
    private string[] arrObjName = new string[] { "CommitPage",
                                                "AskPage",
                                                "System",
                                                "AccountPage",
                                                "DetailPage" };
    public virtual void Start()
    {
        init_Setting();
        AddEventListeners();
    }
    public virtual void AddEventListeners()
    {
        // Each name given to AddObserver matches a handler method of this class; the close
        // button's observer is registered on its own Button rather than on the default center.
        NotificationCenter.DefaultCenter().AddObserver(this, "on_setting_page_message_come");
        NotificationCenter.DefaultCenter().AddObserver(this, "localMsgCome");
        Viewer.HashMap["CloseBtn"].Button.AddObserver(this, "on_release");
    }
    public virtual void on_release(Notification e)
    {
        // Only a release whose data is the CloseBtn object posts anything; it asks the main
        // handler to "Hide" the SettingPage node with an empty EventParam.
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["CloseBtn"].GameObj))
        {
            DynamicObject o = new DynamicObject();
            Reflect.setField(o, "EventType", "click");
            Reflect.setField(o, "EventNode", "SettingPage");
            Reflect.setField(o, "EventFrom", "UISettingPage");
            Reflect.setField(o, "EventThingsName", "Hide");
            Reflect.setField(o, "EventParam", "");
            NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", o);
        }
    }
    public virtual void on_setting_page_message_come(Notification e)
    {
        M_SettingPage my = this;
        object EventFrom = Reflect.field(e.data, "EventFrom");
        // A payload with a missing or unrecognised EventFrom matches no branch and is ignored.
        if (RuntimeServices.EqualityOperator(EventFrom, "HxSettingPage"))
        {
            object EventThingsName = Reflect.field(e.data, "EventThingsName");
            if (RuntimeServices.EqualityOperator(EventThingsName, "Show"))
            {
                // On Show, the window takes click layer CurPageLayer (1). Components gated on
                // NowClickLayer == 1, such as the slider in M_SettingSys, react only while this
                // holds.
                NotificationCenter.DefaultCenter().PostNotification(this, "setting_small_page_show", 1);
                ClickLayer.NowClickLayer = CurPageLayer;
            }
            else if (RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
            {
                // On Hide, the click layer is cleared first, then "C_SettingPage" is named in
                // "On_Destory_Control".
                ClickLayer.NowClickLayer = 0;
                NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_SettingPage");
            }
        }
        else if (RuntimeServices.EqualityOperator(EventFrom, "HxPersonInfo"))
        {
            // The page is moved into view before the payload is forwarded, so DetailPage is
            // already placed when listeners of "setting_page_on_message_come1" handle it.
            my.setPageShow("DetailPage");
            NotificationCenter.DefaultCenter().PostNotification(this, "setting_page_on_message_come1", e.data);
        }
        else if (RuntimeServices.EqualityOperator(EventFrom, "HxAccountCenter"))
        {
            my.setPageShow("AccountPage");
            NotificationCenter.DefaultCenter().PostNotification(this, "setting_page_on_message_come2", e.data);
        }
        else if (RuntimeServices.EqualityOperator(EventFrom, "Feedback")) NotificationCenter.DefaultCenter().PostNotification(this, "setting_page_on_message_come4", e.data);
    }
    /// <summary>
    /// Build order here matches the destroy order in Setting_Destroy; the fields stay null until
    /// this runs.
    /// </summary>
    public virtual void init_Setting()
    {
        this.C_SettingTopButton = new C_SettingTopButton();
        C_SettingTopButton.Build(Msger, Viewer.HashMap["PageTip"].GameObj, gameObject.transform);
        this.C_SettingVIP = new C_SettingVIP();
        C_SettingVIP.Build(Msger, Viewer.HashMap["VIP"].GameObj, gameObject.transform);
        this.C_SettingAddTip = new C_SettingAddTip();
        C_SettingAddTip.Build(Msger, Viewer.HashMap["DetailPage"].GameObj, gameObject.transform);
        this.C_SettingPH = new C_SettingPH();
        C_SettingPH.Build(Msger, Viewer.HashMap["HealthPage"].GameObj, gameObject.transform);
        this.C_SettingAccount = new C_SettingAccount();
        C_SettingAccount.Build(Msger, Viewer.HashMap["AccountPage"].GameObj, gameObject.transform);
        this.C_SettingSys = new C_SettingSys();
        C_SettingSys.Build(Msger, Viewer.HashMap["System"].GameObj, gameObject.transform);
        this.C_SettingCommit = new C_SettingCommit();
        C_SettingCommit.Build(Msger, Viewer.HashMap["CommitPage"].GameObj, gameObject.transform);
    }
    void setPageShow(string Str)
    {
        // Example: setPageShow("System") matches index 2, which takes WindowPos's local position;
        // the other four go to (-1000, -1000, 0). A name not in the array sends all five
        // off-screen.
        for (int i = 0; i < 5; i++)
            if (arrObjName[i] == Str) Viewer.HashMap[arrObjName[i]].GameObj.transform.localPosition = Viewer.HashMap["WindowPos"].GameObj.transform.localPosition;
            else Viewer.HashMap[arrObjName[i]].GameObj.transform.localPosition = new Vector3((-1000), (-1000), 0);
    }
    public virtual void localMsgCome(Notification e)
    {
        M_SettingPage my = this;
        // The names posted by M_SettingTopButton ("System", "CommitPage") are entries of
        // arrObjName.
        my.setPageShow((string)RuntimeServices.Coerce(e.data, typeof(string)));
    }
    /// <summary>
    /// Calls Destroy on all seven sub-controls built in init_Setting, so it relies on init_Setting
    /// having run first.
    /// </summary>
    public virtual void Setting_Destroy()
    {
        this.C_SettingTopButton.Destroy();
        ((ControlBase)this.C_SettingVIP).Destroy();
        this.C_SettingAddTip.Destroy();
        this.C_SettingPH.Destroy();
        this.C_SettingAccount.Destroy();
        this.C_SettingSys.Destroy();
        this.C_SettingCommit.Destroy();
    }
}
