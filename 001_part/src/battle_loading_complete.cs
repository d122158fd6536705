/*
 * Checks this object's animation each frame. The first time it is not playing, posts one
 * main_on_event notification describing a click on Complete from the battle loading screen; the
 * flag stops any repeat.
 */
using UnityEngine;

[System.Serializable]
public class Battle_Loading_Complete : MonoBehaviour
{
	bool CompleteHasSendMsg;

	public virtual void Update()
	{
		if (!CompleteHasSendMsg)
			if (!this.gameObject.animation.isPlaying)
			{
				haxe.lang.DynamicObject evt_data = new haxe.lang.DynamicObject();

				Reflect.setField(evt_data, "EventType", "click");
				Reflect.setField(evt_data, "EventNode", "Loding_Send");
				Reflect.setField(evt_data, "EventFrom", "UIBattleLodingCommon");
				Reflect.setField(evt_data, "EventThingsName", "Complete");
				Reflect.setField(evt_data, "EventParam", null);

				NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt_data);

				CompleteHasSendMsg = true;
			}
	}
}
