/*
 * On release, drops the click layer to 0 and posts a Hide click event for the Vip node through
 * main_on_event with a null EventParam. Hide is the name On_HxVip answers by animating the window
 * out and restoring its saved layer.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class VIP_Close_Button : MonoBehaviour {
    public virtual void on_release() {
        ClickLayer.NowClickLayer = 0;
        haxe.lang.DynamicObject new_e;
        new_e = new haxe.lang.DynamicObject();
        Reflect.setField(new_e, "EventType", "click");
        Reflect.setField(new_e, "EventNode", "Vip");
        Reflect.setField(new_e, "EventFrom", "UIVip");
        Reflect.setField(new_e, "EventThingsName", "Hide");
        Reflect.setField(new_e, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", new_e);
    }
    
}
