/*
 * On release, sets the global click layer to 1 and posts a parameterless StarUpHide click event
 * for the HeroStarUp node through main_on_event.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class UpgradeStar_CloseWin : MonoBehaviour {
    public virtual void on_release() {
        ClickLayer.NowClickLayer = 1;
        haxe.lang.DynamicObject new_e;
        new_e = new haxe.lang.DynamicObject();
        Reflect.setField(new_e, "EventType", "click");
        Reflect.setField(new_e, "EventNode", "HeroStarUp");
        Reflect.setField(new_e, "EventFrom", "UIStarUp");
        // StarUpHide is the name UpgradeStar_Show_Close handles by restoring its saved layer and
        // destroying the window.
        Reflect.setField(new_e, "EventThingsName", "StarUpHide");
        Reflect.setField(new_e, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", new_e);
    }
    
}
