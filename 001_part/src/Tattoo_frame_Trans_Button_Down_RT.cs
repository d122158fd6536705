using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// The tattoo pack's "transform into power" button (scene version). can_trans is on while the pack
/// is in transform mode; the slot buttons (Common_frame_Button_Down_RT) keep their highlight still
/// then. Each release switches the mode and tells the logic (TattooPack/UITattooFrame/ChangeExp).
/// </summary>
[Serializable]
public class Tattoo_frame_Trans_Button_Down_RT : MonoBehaviour
{
	public static bool can_trans = false;

	public virtual void Awake()
	{
		can_trans = false;
	}

	public virtual void on_release()
	{
		can_trans = !can_trans;
		DynamicObject e_us_data = new DynamicObject();
		Reflect.setField(e_us_data, "EventType", "click");
		Reflect.setField(e_us_data, "EventNode", "TattooPack");
		Reflect.setField(e_us_data, "EventFrom", "UITattooFrame");
		Reflect.setField(e_us_data, "EventThingsName", "ChangeExp");
		Reflect.setField(e_us_data, "EventParam", can_trans);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", e_us_data);
	}
}
