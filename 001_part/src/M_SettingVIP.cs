/*
 * Handles the VIP panel's two buttons and its text label. A release on TipLink or VipBtn becomes a
 * "main_on_event" request on the default center. A "Set_VipTip" message arriving on the shared
 * Msger, not the default center, replaces the label's text.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;
[Serializable]
public class M_SettingVIP : MonoBehaviour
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
        Viewer.HashMap["TipLink"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["VipBtn"].Button.AddObserver(this, "on_release");
        Msger.AddObserver(this, "Set_VipTip");
    }
    public virtual void on_release(Notification e)
    {
        DynamicObject MyDynObj = new DynamicObject();
        Reflect.setField(MyDynObj, "EventType", "click");
        // A release matching neither button still posts, with only EventType set.
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["TipLink"].GameObj))
        {
            Reflect.setField(MyDynObj, "EventNode", "Vip");
            Reflect.setField(MyDynObj, "EventFrom", "UIVip");
            Reflect.setField(MyDynObj, "EventThingsName", "Show");
            Reflect.setField(MyDynObj, "EventParam", null);
        }
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["VipBtn"].GameObj))
        {
            Reflect.setField(MyDynObj, "EventNode", "SettingPage");
            Reflect.setField(MyDynObj, "EventFrom", "UISettingPage");
            Reflect.setField(MyDynObj, "EventThingsName", "VIP");
            Reflect.setField(MyDynObj, "EventParam", "");
        }
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", MyDynObj);
    }
    public virtual void Set_VipTip(Notification e)
    {
        TextMesh MyTextMesh = Viewer.HashMap["VipTip"].GameObj.GetComponent("TextMesh") as TextMesh;
        // The message data is coerced to a string before it becomes the TextMesh text.
        MyTextMesh.text = (string)RuntimeServices.Coerce(e.data, typeof(string));
    }
    public virtual void Setting_Destroy()
    {
    }
}
