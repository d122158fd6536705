using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// A button of the world boss's window (challenge, clear the cooling, close): a release posts
/// BossBattle/UIBossBattle/EventThingsName. Its GuiButton's click layer decides whether it reacts.
/// </summary>
[Serializable]
public class BossBattle_Click_Event : MonoBehaviour {
	public string EventThingsName;

	public virtual void on_release() {
		DynamicObject info = new DynamicObject();
		Reflect.setField(info, "EventType", "click");
		Reflect.setField(info, "EventNode", "BossBattle");
		Reflect.setField(info, "EventFrom", "UIBossBattle");
		Reflect.setField(info, "EventThingsName", EventThingsName);
		Reflect.setField(info, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", info);
	}
}
