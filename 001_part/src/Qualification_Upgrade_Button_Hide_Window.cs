/*
 * On release, sets ClickLayer.NowClickLayer to 1. It then posts a click event to main_on_event
 * with EventNode PersonQualityLvUp, EventThingsName Hide and a null EventParam.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Qualification_Upgrade_Button_Hide_Window : MonoBehaviour
{
    public Qualification_Upgrade_Button_Hide_Window()
    {
    }

    public virtual void on_release()
    {
        ClickLayer.NowClickLayer = 1;
        haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
        Reflect.setField(eventData, "EventType", "click");
        Reflect.setField(eventData, "EventNode", "PersonQualityLvUp");
        Reflect.setField(eventData, "EventFrom", "UIPersonQualityLvUpHide");
        Reflect.setField(eventData, "EventThingsName", "Hide");
        Reflect.setField(eventData, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
    }
}
