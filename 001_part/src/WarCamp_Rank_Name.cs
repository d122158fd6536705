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
		BossBattle_Button_Property.ViewEquip(this, param);
	}
}
