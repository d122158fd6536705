using UnityEngine;
using System;
using haxe.lang;
using Boo.Lang.Runtime;

/// <summary>
/// The bag's sell button (scene version). can_sell is on while the bag is in sell mode; the slot
/// buttons (Common_frame_Button_Down_RT) keep their highlight still then. A release asks the logic
/// to enter or leave sell mode; its on_HxSell Show/Hide sets the mode.
/// </summary>
[Serializable]
public class Bag_frame_Sell_Button_Down_RT : MonoBehaviour
{
	public static bool can_sell = false;

	public virtual void Awake()
	{
		can_sell = false;
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSell");
	}

	public virtual void on_release()
	{
		DynamicObject e_us_data = new DynamicObject();
		Reflect.setField(e_us_data, "EventType", "click");
		Reflect.setField(e_us_data, "EventNode", "Bag");
		Reflect.setField(e_us_data, "EventFrom", "Sell");
		Reflect.setField(e_us_data, "EventThingsName", "Sell_Click");
		Reflect.setField(e_us_data, "EventParam", !can_sell);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", e_us_data);
	}

	public virtual void on_HxSell(Notification e)
	{
		object e_sub_t = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(e_sub_t, "Show"))
		{
			can_sell = true;
		}
		else if (RuntimeServices.EqualityOperator(e_sub_t, "Hide"))
		{
			can_sell = false;
		}
	}
}
