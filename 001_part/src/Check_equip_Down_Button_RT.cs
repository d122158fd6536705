/*
 * Stores an item's id, index and category name, and on release posts a click event describing that
 * item under "main_on_event". set_Prop_param must run before on_release, because on_release reads
 * the index stored in p.
 */
using UnityEngine;

[System.Serializable]
public class Check_equip_Down_Button_RT : MonoBehaviour
{
	private string ThingsName = null;
	private haxe.lang.DynamicObject p = null;
	private GameObject select_T = null;
	public virtual void  set_Prop_param(string _id, int _index, string name)
	{
		p = new haxe.lang.DynamicObject();
		Reflect.setField(p, "Id", _id);
		Reflect.setField(p, "Index", _index);
		ThingsName = name;
		if (name == "Tattoo")
		{
			select_T = GameObject.Find("Check_equip_Right_tattoo_select");
		}
		else if (name == "Equip")
		{
			select_T = GameObject.Find("Check_equip_Right_prop_select");
		}
	}
	public virtual void  on_release()
	{
		// A stored index of -1 suppresses the event entirely, so the slot reacts to nothing.
		if (((int) Reflect.field(p, "Index")) != - 1)
		{
			haxe.lang.DynamicObject new_event = new haxe.lang.DynamicObject();
			Reflect.setField(new_event, "EventType", "click");
			Reflect.setField(new_event, "EventNode", "CheckEquip");
			Reflect.setField(new_event, "EventFrom", "UICheckEquip");
			Reflect.setField(new_event, "EventThingsName", ThingsName);
			Reflect.setField(new_event, "EventParam", p);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", new_event);
		}
    }
	public virtual void  Main()
	{
	}
}
