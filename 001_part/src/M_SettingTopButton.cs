/*
 * Runs a four-tab strip at the top of the settings window. A release on any tab's Bg object
 * reaches on_release, which highlights that tab via on_tip_type_btn_clicked. It then posts
 * "set_system_setting_page_show_hide" so the system page knows whether it is visible. Tabs 1 and 2
 * then post a "main_on_event" request to the default center. Tabs 3 and 4 instead post a
 * "localMsgCome" page name, which M_SettingPage uses to switch its visible sub-page.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;
[Serializable]
public class M_SettingTopButton : MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    public virtual void Awake()
    {
    }
    public virtual void Start()
    {
        AddEventListeners();
    }
    public virtual void AddEventListeners()
    {
        Viewer.HashMap["Bg1"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["Bg2"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["Bg3"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["Bg4"].Button.AddObserver(this, "on_release");
    }
    public virtual void on_release(Notification e)
    {
        // The fields common to tabs 1 and 2 are set before the tab is identified; tabs 3 and 4
        // build this object but never post it.
        DynamicObject MyDynObj = new DynamicObject();
        Reflect.setField(MyDynObj, "EventType", "click");
        Reflect.setField(MyDynObj, "EventNode", "SettingPage");
        Reflect.setField(MyDynObj, "EventThingsName", "Show");
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["Bg1"].GameObj))
        {
            Reflect.setField(MyDynObj, "EventFrom", "UIPersonInfo");
            Reflect.setField(MyDynObj, "EventParam", null);
            on_tip_type_btn_clicked("Bg1");
            // The system page is told it is hidden before the main event goes out, so its slider
            // stops taking input.
            NotificationCenter.DefaultCenter().PostNotification(this, "set_system_setting_page_show_hide", (false));
            NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", MyDynObj);
        }
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["Bg2"].GameObj))
        {
            Reflect.setField(MyDynObj, "EventFrom", "UIAccountCenter");
            string _pausm = SHUserInfo.MAIN_SERVER_LINK;
            // EventParam is MAIN_SERVER_LINK with the result of GameStart.M1003_Model_Set for the
            // current account id appended.
            _pausm = Boo.Lang.Runtime.RuntimeServices.op_Addition(_pausm, GameStart.M1003_Model_Set(SHUserInfo.NowPlatformAccountId));
            Reflect.setField(MyDynObj, "EventParam", _pausm);
            on_tip_type_btn_clicked("Bg2");
            NotificationCenter.DefaultCenter().PostNotification(this, "set_system_setting_page_show_hide", (false));
            NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", MyDynObj);
        }
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["Bg3"].GameObj))
        {
            on_tip_type_btn_clicked("Bg3");
            // Only this tab reports the system page as shown, which enables its slider in
            // M_SettingSys.
            NotificationCenter.DefaultCenter().PostNotification(this, "set_system_setting_page_show_hide", (true));
            NotificationCenter.DefaultCenter().PostNotification(this, "localMsgCome", "System");
        }
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["Bg4"].GameObj))
        {
            on_tip_type_btn_clicked("Bg4");
            NotificationCenter.DefaultCenter().PostNotification(this, "set_system_setting_page_show_hide", (false));
            NotificationCenter.DefaultCenter().PostNotification(this, "localMsgCome", "CommitPage");
        }
    }
    public virtual void on_tip_type_btn_clicked(string Str)
    {
        // i runs from 1 to 4, building the keys "Bg1".."Bg4" and "Select1".."Select4". For "Bg3",
        // Bg3 is hidden and Select3 shown, while every other tab shows its Bg and hides its
        // Select.
        for (int i = 1; i < 5; i++)
            if (Boo.Lang.Runtime.RuntimeServices.op_Addition("Bg", i) == Str)
            {
                Viewer.HashMap[Boo.Lang.Runtime.RuntimeServices.op_Addition("Bg", i)].GameObj.renderer.enabled = false;
                Viewer.HashMap[Boo.Lang.Runtime.RuntimeServices.op_Addition("Select", i)].GameObj.renderer.enabled = true;
            }
            else
            {
                Viewer.HashMap[Boo.Lang.Runtime.RuntimeServices.op_Addition("Bg", i)].GameObj.renderer.enabled = true;
                Viewer.HashMap[Boo.Lang.Runtime.RuntimeServices.op_Addition("Select", i)].GameObj.renderer.enabled = false;
            }
    }
    public virtual void Setting_Destroy()
    {
    }
}
