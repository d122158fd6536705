using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// The attack button of a row in the escort's player list: ChargeDart_Init gives it the row's fight
/// id, and a release asks to fight it (GangEscort/UIGangEscort/Fight). While the boats are moved off
/// screen (x -10000, a fight page is open) a release does nothing.
/// </summary>
[Serializable]
public class ChargeDart_Click_Event : MonoBehaviour
{
	public Transform Boats_T;

	public int FightId;

	public virtual void on_release()
	{
		if (Boats_T != null && Boats_T.localPosition.x < -1000f)
		{
			return;
		}
		DynamicObject e_us_data = new DynamicObject();
		Reflect.setField(e_us_data, "EventType", "click");
		Reflect.setField(e_us_data, "EventNode", "GangEscort");
		Reflect.setField(e_us_data, "EventFrom", "UIGangEscort");
		Reflect.setField(e_us_data, "EventThingsName", "Fight");
		Reflect.setField(e_us_data, "EventParam", FightId);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", e_us_data);
	}
}
