/*
 * Posts a "main_on_event" click notification for the "Sweep" node with EventParam set to null.
 * EventFrom and EventThingsName come from the inspector fields, so the source is configurable,
 * unlike Sweep_Type_Button_Down_RT, which always sends "UISweep".
 */
using UnityEngine;

[System.Serializable]
public class Sweep_Result_System : MonoBehaviour {
	public string EventFrom;
	public string EventThingsName;
	
	public virtual  void on_release (){
		haxe.lang.DynamicObject EventInfo = new haxe.lang.DynamicObject();
		Reflect.setField(EventInfo, "EventType", "click");
		Reflect.setField(EventInfo, "EventNode", "Sweep");
		Reflect.setField(EventInfo, "EventFrom", EventFrom);
		Reflect.setField(EventInfo, "EventThingsName", EventThingsName);
		Reflect.setField(EventInfo, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", EventInfo);
	}
	
	public virtual void Main (){}
	
}
