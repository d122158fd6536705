using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// A row of the world boss's damage ranking: BossBattle gives it the player's id and name, and a
/// release asks to view that player's equipment (GameContainer/UIGameContainer/ViewEquip, from the
/// boss window, id 33).
/// </summary>
[Serializable]
public class BossBattle_Button_Property : MonoBehaviour
{
	public string PlayerId;

	public string PlayerName;

	public virtual void on_release()
	{
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "Id", PlayerId);
		Reflect.setField(param, "WindId", 33);
		Reflect.setField(param, "Name", PlayerName);
		ViewEquip(this, param);
	}

	/// <summary>
	/// Asks to view a player's equipment: param is {Id (may be absent), WindId (the window to go back to), Name}.
	/// </summary>
	public static void ViewEquip(Component sender, DynamicObject param)
	{
		DynamicObject e_us_data = new DynamicObject();
		Reflect.setField(e_us_data, "EventType", "click");
		Reflect.setField(e_us_data, "EventNode", "GameContainer");
		Reflect.setField(e_us_data, "EventFrom", "UIGameContainer");
		Reflect.setField(e_us_data, "EventThingsName", "ViewEquip");
		Reflect.setField(e_us_data, "EventParam", param);
		NotificationCenter.DefaultCenter().PostNotification(sender, "main_on_event", e_us_data);
	}
}
