/*
 * Turns presses on a market button into "main_on_event" notifications. Each one carries a click
 * event for the "Market" node, built from this button's EventFrom, EventThingsName and ItemId
 * fields. on_release posts only when the action name is "Buy". on_button_click posts for any name
 * and, for "CheckInfo", also asks for a layer change with the value 15.
 */
using UnityEngine;
using System;
using haxe.lang;
using Boo;
using Boo.Lang.Runtime;

[Serializable]
public class Market_Buy_Btn : MonoBehaviour
{
	public string EventFrom = null;
	public string EventThingsName = null;
	/// <summary>
	/// Despite the name, the item-info panel scripts store the chosen purchase quantity here, so a
	/// "Buy" event sends that quantity as its EventParam.
	/// </summary>
	public object ItemId = null;
	public GameObject ItemNumText = null;
	public virtual void on_release()
	{
		if(EventThingsName == "Buy")
		{
			DynamicObject e_us_data = new DynamicObject();
			Reflect.setField(e_us_data, "EventType", "click");
			Reflect.setField(e_us_data, "EventNode", "Market");
			Reflect.setField(e_us_data, "EventFrom", EventFrom);
			Reflect.setField(e_us_data, "EventThingsName", EventThingsName);
			Reflect.setField(e_us_data, "EventParam", ItemId);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", e_us_data);
		}
	}
	public virtual void on_button_click()
	{
		DynamicObject e_us_data = new DynamicObject();
		Reflect.setField(e_us_data, "EventType", "click");
		Reflect.setField(e_us_data, "EventNode", "Market");
		Reflect.setField(e_us_data, "EventFrom", EventFrom);
		Reflect.setField(e_us_data, "EventThingsName", EventThingsName);
		Reflect.setField(e_us_data, "EventParam", ItemId);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", e_us_data);
		if(EventThingsName == "CheckInfo")
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "Market_Cut_Set_layer_change_for_infocheck", 15);
		}
	}
	public virtual void Main()
	{
	}
}
