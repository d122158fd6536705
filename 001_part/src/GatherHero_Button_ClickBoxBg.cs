/*
 * Posts an "ExplainHide" click event from the GatherHero node to "main_on_event" whenever this
 * object is released. It sends no parameter and makes no checks.
 */
using System;
using haxe.lang;
using UnityEngine;
[Serializable]
public class GatherHero_Button_ClickBoxBg : MonoBehaviour
{
	public virtual void on_release()
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", "GatherHero");
		Reflect.setField(dynamicObject, "EventFrom", "UIGatherHero");
		Reflect.setField(dynamicObject, "EventThingsName", "ExplainHide");
		Reflect.setField(dynamicObject, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}

	public virtual void Main()
	{
	}
}
