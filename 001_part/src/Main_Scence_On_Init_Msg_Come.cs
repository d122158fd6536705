/*
 * Turns the scene-init notification into narrower notifications. Awake registers this component
 * for "main_scence_on_init_msg_come". The handler then reads the payload's EventThingsName and
 * reposts the payload's EventParam under the notification that name selects. Names other than the
 * three handled ones are dropped without any notification.
 */
using UnityEngine;
using System;
using haxe.lang;
using Boo;
using Boo.Lang.Runtime;

[Serializable]
public class Main_Scence_On_Init_Msg_Come : MonoBehaviour
{
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "main_scence_on_init_msg_come");
	}
	public virtual void main_scence_on_init_msg_come(Notification e)
	{
		DynamicObject e_data = (DynamicObject)(e.data is DynamicObject ? e.data : Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(DynamicObject)));
		object e_event_sub = Reflect.field(e_data, "EventThingsName");
		// The field value is compared as an object through the Boo runtime, so a null or missing
		// EventThingsName matches none of the branches.
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_event_sub, "Mission_List_Init"))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "on_mission_list_info_come", Reflect.field(e_data, "EventParam"));
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_event_sub, "Left_Info_Box_Init"))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "left_info_box_init", Reflect.field(e_data, "EventParam"));
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_event_sub, "Player_Info_Init"))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "top_info_main_role_info_come", Reflect.field(e_data, "EventParam"));
		}
	}
	public virtual void Main()
	{
	}
}
