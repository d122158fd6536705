/*
 * Posts a "Hide" click event on release. When the inspector field EventThingsName is
 * "InfoPageHide", the event is renamed to that value and posted to
 * "Check_Gather_InfoPage_Show_Hide" instead of "main_on_event".
 */
using System;
using haxe.lang;
using UnityEngine;
[Serializable]
public class GatherHero_Button_CloseWin : MonoBehaviour
{
	public string EventThingsName;

	public virtual void on_release()
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", "GatherHero");
		Reflect.setField(dynamicObject, "EventFrom", "UIGatherHero");
		Reflect.setField(dynamicObject, "EventThingsName", "Hide");
		Reflect.setField(dynamicObject, "EventParam", null);
		if ((EventThingsName == "InfoPageHide"))
		{
			// This overwrites the Hide name set above.
			Reflect.setField(dynamicObject, "EventThingsName", EventThingsName);
			NotificationCenter.DefaultCenter().PostNotification(this, "Check_Gather_InfoPage_Show_Hide", dynamicObject);
		}
		else
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
		}
	}

	public virtual void Main()
	{
	}
}
