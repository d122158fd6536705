using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// A rank slot of the camp war's panel (WarCamp's HeroicRank or JusticeRank list, Index in it):
/// WarCamp's "sendName" gives it its player's name, and a release asks to view that player's
/// equipment (GameContainer/UIGameContainer/ViewEquip, from the camp war, window 18).
/// </summary>
[Serializable]
public class WarCamp_Rank_Name : MonoBehaviour
{
	/// <summary>"HeroicRank" or "JusticeRank".</summary>
	public string Rank;

	public int Index;

	public string PlayerName;

	public virtual void sendName(object info)
	{
		Array list = (Array)Reflect.field(info, Rank);
		PlayerName = Index < HxArray.getLength(list) ? Std.@string(Reflect.field(HxArray.getChildByIndex(list, Index), "Name")) : null;
	}

	public virtual void on_release()
	{
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "WindId", 18);
		Reflect.setField(param, "Name", PlayerName);
		DynamicObject e_us_data = new DynamicObject();
		Reflect.setField(e_us_data, "EventType", "click");
		Reflect.setField(e_us_data, "EventNode", "GameContainer");
		Reflect.setField(e_us_data, "EventFrom", "UIGameContainer");
		Reflect.setField(e_us_data, "EventThingsName", "ViewEquip");
		Reflect.setField(e_us_data, "EventParam", param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", e_us_data);
	}
}
