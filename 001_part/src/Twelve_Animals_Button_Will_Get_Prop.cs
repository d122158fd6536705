/*
 * On release, posts a synchronous main_on_event notification whose data carries this button's
 * m_propID, then posts a second notification asynchronously with the value 15.
 */
using System;

[System.Serializable]
public class Twelve_Animals_Button_Will_Get_Prop : UnityEngine.MonoBehaviour
{
	public string m_propID;
	
	public Twelve_Animals_Button_Will_Get_Prop()
	{
		this.m_propID = string.Empty;
		return;
	}

	public virtual void on_release()
	{
		haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
		Reflect.setField(eventData, "EventNode", "ManageUI");
		Reflect.setField(eventData, "EventFrom", "UIManage");
		Reflect.setField(eventData, "EventThingsName", "Des");
		// The prop identifier set on this button becomes the event parameter.
		Reflect.setField(eventData, "EventParam", this.m_propID);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
		// Runs as a coroutine on this component, so it stops if the object is deactivated or
		// destroyed.
		this.StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "TwelveAnimals_layer_change_for_infocheck", 15));
	}

	public virtual void Main()
	{
	}

}
