using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// One tab of a camp-war panel (the Justice or Heroic high/low level lists, the personal or whole
/// fight log). WarCamp shows a text it receives only on the tab whose IsSelected is on, so a release
/// selects this tab, clears the other tabs beside it, and asks the logic for its text
/// (SelectWarCamp/UIWarCamp with TabName).
/// </summary>
[Serializable]
public class WarCamp_Tab_Status : MonoBehaviour
{
	public bool IsSelected = false;

	/// <summary>
	/// What the logic resends: JusticeHigh, JusticeLow, HeroicHigh, HeroicLow, Person or All.
	/// </summary>
	public string TabName;

	public virtual void on_release()
	{
		Transform parent = transform.parent;
		for (int i = 0; i < parent.childCount; i++)
		{
			WarCamp_Tab_Status tab = (WarCamp_Tab_Status)parent.GetChild(i).GetComponent("WarCamp_Tab_Status");
			if (tab != null)
			{
				tab.IsSelected = tab == this;
			}
		}
		DynamicObject e_us_data = new DynamicObject();
		Reflect.setField(e_us_data, "EventType", "click");
		Reflect.setField(e_us_data, "EventNode", "SelectWarCamp");
		Reflect.setField(e_us_data, "EventFrom", "UIWarCamp");
		Reflect.setField(e_us_data, "EventThingsName", TabName);
		Reflect.setField(e_us_data, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", e_us_data);
	}
}
