/*
 * Posts a StarUpClick event to main_on_event when released. The event carries the visibility of
 * this component's Tick as useGold and the hero id last delivered through getUseId.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class UpgradeStar_BuyStarStone : MonoBehaviour {
    public GameObject Tick;
    private string useId;
    public virtual void on_release() {
        bool use_gold;
        use_gold = default(bool);
        if (this.Tick.renderer.enabled) use_gold = true; else use_gold = false;
        haxe.lang.DynamicObject EventParam;
        EventParam = new haxe.lang.DynamicObject();
        Reflect.setField(EventParam, "useGold", use_gold);
        // useId is null until getUseId has been called, so a release before that sends a null
        // heroId.
        Reflect.setField(EventParam, "heroId", this.useId);
        haxe.lang.DynamicObject new_e;
        new_e = new haxe.lang.DynamicObject();
        Reflect.setField(new_e, "EventType", "click");
        Reflect.setField(new_e, "EventNode", "HeroStarUp");
        Reflect.setField(new_e, "EventFrom", "UIStarUp");
        Reflect.setField(new_e, "EventThingsName", "StarUpClick");
        Reflect.setField(new_e, "EventParam", EventParam);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", new_e);
    }
    
    /// <summary>
    /// Receives the id broadcast by UpgradeStar's StarUpInit handler.
    /// </summary>
    public virtual void getUseId(string _useId) {
        this.useId = _useId;
    }
    
}
