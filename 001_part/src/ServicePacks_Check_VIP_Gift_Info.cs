using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// A reward row's description: a release asks about the reward CheckId; EventThingsName is
/// CheckVIPInfo or CheckInfo, set by ServicePacks_Rewards_Cut_Set.
/// </summary>
[Serializable]
public class ServicePacks_Check_VIP_Gift_Info : MonoBehaviour {
    public object CheckId;
    public string EventThingsName;

    public virtual void on_release() {
        DynamicObject info = new DynamicObject();
        Reflect.setField(info, "EventType", "click");
        Reflect.setField(info, "EventNode", "ServicePacks");
        Reflect.setField(info, "EventFrom", "UIServicePacks");
        Reflect.setField(info, "EventThingsName", EventThingsName);
        Reflect.setField(info, "EventParam", CheckId);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", info);
    }
}
