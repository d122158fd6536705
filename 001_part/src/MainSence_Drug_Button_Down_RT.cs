/*
 * When released, posts a "Click" event from UIBuffDrug on "main_on_event" carrying num as
 * EventParam. A negative num posts nothing.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class MainSence_Drug_Button_Down_RT : MonoBehaviour
{
	public int num;

	public virtual void on_release()
	{
		if (num >= 0)
		{
			DynamicObject dynamicObject = new DynamicObject();
			Reflect.setField(dynamicObject, "EventType", "click");
			Reflect.setField(dynamicObject, "EventNode", "GameMenu");
			Reflect.setField(dynamicObject, "EventFrom", "UIBuffDrug");
			Reflect.setField(dynamicObject, "EventThingsName", "Click");
			Reflect.setField(dynamicObject, "EventParam", num);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
		}
	}

	public virtual void Main()
	{
	}
}
