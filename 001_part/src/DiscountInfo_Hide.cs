/*
 * Posts a click event on main_on_event that tells the DiscountShop node to hide the discount item
 * info panel, each time on_release is called.
 */
using System;
using haxe.root;
[System.SerializableAttribute()]
public class DiscountInfo_Hide : UnityEngine.MonoBehaviour
{
	public DiscountInfo_Hide()
	{
	}
	
	public virtual void  on_release()
	{
		haxe.lang.DynamicObject ev = new haxe.lang.DynamicObject();
		Reflect.setField(ev, "EventType", "click");
		Reflect.setField(ev, "EventNode", "DiscountShop");
		Reflect.setField(ev, "EventFrom", "UIDiscountInfo");
		Reflect.setField(ev, "EventThingsName", "hide");
		// A real null is sent here, where some other buttons send the string "null".
		Reflect.setField(ev, "EventParam", (System.Object) null);
		NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "main_on_event", ev);
	}
	
	public virtual void  Main()
	{
	}
}
