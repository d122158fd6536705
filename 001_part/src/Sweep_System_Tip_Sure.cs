/*
 * Confirms the system tip by posting a "main_on_event" click from "UISystemTip". Its parameter is
 * the hookTag read, at release time, from the BlackShop_Gold_Sales_Hook_Btn on BarObject.
 */
using UnityEngine;

[System.Serializable]
public class Sweep_System_Tip_Sure : MonoBehaviour {
	public GameObject BarObject;
	public string EventThingsName;
	public bool tagType;
	

	public virtual void on_release ()
	{
		BlackShop_Gold_Sales_Hook_Btn hookJs=(BlackShop_Gold_Sales_Hook_Btn)this.BarObject.GetComponent("BlackShop_Gold_Sales_Hook_Btn");
		// tagType is overwritten on every release, so the value set in the inspector is never the
		// one sent.
		tagType=hookJs.hookTag;
		haxe.lang.DynamicObject EventInfo = new haxe.lang.DynamicObject();
		Reflect.setField(EventInfo, "EventType", "click");
		Reflect.setField(EventInfo, "EventNode", "Sweep");
		Reflect.setField(EventInfo, "EventFrom", "UISystemTip");
		Reflect.setField(EventInfo, "EventThingsName", EventThingsName);
		Reflect.setField(EventInfo, "EventParam", tagType);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", EventInfo);
	}
	
	public virtual void Main (){}
	
}
