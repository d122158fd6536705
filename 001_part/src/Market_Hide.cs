/*
 * On release, posts a "main_on_event" click for the "Market" node with source "UIMarket", action
 * "Hide" and no parameter. The source lets listeners tell it apart from the item-info hide, which
 * uses "UIMarketInfo".
 */
using UnityEngine;
using System;
using haxe.lang;
using Boo;
using Boo.Lang.Runtime;

[Serializable]
public class Market_Hide : MonoBehaviour
{
	public virtual void on_release()
	{
		DynamicObject e_us_data = new DynamicObject();
		Reflect.setField(e_us_data, "EventType", "click");
		Reflect.setField(e_us_data, "EventNode", "Market");
		Reflect.setField(e_us_data, "EventFrom", "UIMarket");
		Reflect.setField(e_us_data, "EventThingsName", "Hide");
		Reflect.setField(e_us_data, "EventParam", ((object)null));
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", e_us_data);
	}
	public virtual void Main()
	{
	}
}
