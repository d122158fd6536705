using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// A claim button of the open-server packs: a release claims the reward RewardId
/// (ServicePacks/UIServicePacks/GainReward). Its GuiButton's click layer decides whether it reacts.
/// </summary>
[Serializable]
public class ServicePacks_Gain_Reward_Click : MonoBehaviour {
    public object RewardId;

    public virtual void on_release() {
        DynamicObject info = new DynamicObject();
        Reflect.setField(info, "EventType", "click");
        Reflect.setField(info, "EventNode", "ServicePacks");
        Reflect.setField(info, "EventFrom", "UIServicePacks");
        Reflect.setField(info, "EventThingsName", "GainReward");
        Reflect.setField(info, "EventParam", RewardId);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", info);
    }
}
