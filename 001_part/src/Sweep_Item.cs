/*
 * Turns a click on a sweep item into a "main_on_event" notification. For "CheckInfo" the payload
 * is the configured SendId. For any other name it builds a new object from the Sweep_Init on
 * sweepObject, copying difficulty, node and manualNums from its selectData and renaming manualNums
 * to manual.
 */
using UnityEngine;

[System.Serializable]
public class Sweep_Item : MonoBehaviour {
	public string EventThingsName;
	public string SendId;
	public Transform sweepObject;
	
	public virtual void on_release ()
	{
		haxe.lang.DynamicObject EventInfo = new haxe.lang.DynamicObject();
		Reflect.setField(EventInfo, "EventType", "click");
		Reflect.setField(EventInfo, "EventNode", "Sweep");
		Reflect.setField(EventInfo, "EventFrom", "UISweep");
		Reflect.setField(EventInfo, "EventThingsName", EventThingsName);
		// Only this exact name sends SendId. Every other name needs sweepObject to carry a
		// Sweep_Init whose selectData is set.
		if(EventThingsName=="CheckInfo")
		Reflect.setField(EventInfo, "EventParam", SendId);
		else{
			
			Sweep_Init sweepInitObj = (Sweep_Init)sweepObject.GetComponent("Sweep_Init");
			haxe.lang.DynamicObject tempObj=new haxe.lang.DynamicObject();
			Reflect.setField(tempObj,"difficulty", Reflect.field(sweepInitObj.selectData, "difficulty"));
			Reflect.setField(tempObj,"node", Reflect.field(sweepInitObj.selectData, "node"));
			Reflect.setField(tempObj,"manual", Reflect.field(sweepInitObj.selectData, "manualNums"));
			Reflect.setField(EventInfo,"EventParam", tempObj);
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", EventInfo);
	}
	
	public virtual void Main (){}
	
}
