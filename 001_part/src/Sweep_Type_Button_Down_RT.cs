/*
 * Posts a "main_on_event" click notification for the "Sweep" node from "UISweep", naming the event
 * by ThingsName and sending a null parameter. Instances differ only in their ThingsName.
 */
using UnityEngine;

[System.Serializable]
public class Sweep_Type_Button_Down_RT : MonoBehaviour {
	public string ThingsName;
	
	public virtual void on_release ()
	{
		haxe.lang.DynamicObject EventInfo = new haxe.lang.DynamicObject();
		Reflect.setField(EventInfo, "EventType", "click");
		Reflect.setField(EventInfo, "EventNode", "Sweep");
		Reflect.setField(EventInfo, "EventFrom", "UISweep");
		Reflect.setField(EventInfo, "EventThingsName", ThingsName);
		Reflect.setField(EventInfo, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", EventInfo);
	}
	
	public virtual void Main (){}
	
}
