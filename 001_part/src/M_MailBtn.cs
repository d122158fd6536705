/*
 * Acts as one mail tab. Every tab hears the same set_TopBtn_status message on Msger. Only the tab
 * whose btnName equals the posted name shows its selected look and forwards a click naming itself
 * to the default center's main_on_event; the others switch to their unselected look. One release
 * therefore selects one tab and deselects the rest.
 */
using UnityEngine;
using System;
[Serializable]
public class M_MailBtn : MonoBehaviour
{
	public ViewBase Viewer;
	public NotificationCenter Msger;
	public Transform WriteMail_p;
	string btnName;
	string type;
	bool select;
	public M_MailBtn ()
	{
	}
	public virtual void Start ()
	{
		AddEventListeners ();
	}
	
	public virtual void  AddEventListeners ()
	{
		Msger.AddObserver (this, "set_TopBtn_status");
		Msger.AddObserver (this, "setTypeObj");
	}
	
	public virtual void  set_TopBtn_status ( Notification e)
	{
		// Until setTypeObj gives a non-null name, a non-null posted name cannot match, and the tab
		// keeps its unselected look.
		if (object.Equals (btnName, e.data)) {
			Viewer.HashMap["title_tf"].GameObj.renderer.enabled = true;
			Viewer.HashMap["title_tf1"].GameObj.renderer.enabled = false;
			Viewer.HashMap["Wing_Button_Title1"].GameObj.renderer.enabled = false;
			Viewer.HashMap["Wing_Button_Title2"].GameObj.renderer.enabled = false;
			
			Viewer.HashMap["Wing_Pages_1_Bg01"].GameObj.renderer.enabled = true;
			Viewer.HashMap["Wing_Pages_1_Bg02"].GameObj.renderer.enabled = true;
			this.set_status ();
		} else {
			Viewer.HashMap["title_tf"].GameObj.renderer.enabled = false;
			Viewer.HashMap["title_tf1"].GameObj.renderer.enabled = true;
			Viewer.HashMap["Wing_Button_Title1"].GameObj.renderer.enabled = true;
			Viewer.HashMap["Wing_Button_Title2"].GameObj.renderer.enabled = true;
			Viewer.HashMap["Wing_Pages_1_Bg01"].GameObj.renderer.enabled = false;
			Viewer.HashMap["Wing_Pages_1_Bg02"].GameObj.renderer.enabled = false;
		}
	}
	
	public virtual void  setTypeObj (String[] obj)
	{
		// The first element is the name compared with status messages; the second is the position
		// tag.
		btnName = obj[0];
		type = obj[1];
	}
	
	public virtual void  set_status ()
	{
		haxe.lang.DynamicObject GiftToDoMsg = new haxe.lang.DynamicObject ();
		Reflect.setField(GiftToDoMsg, "EventType" , "click");
		Reflect.setField(GiftToDoMsg, "EventNode" , "Mail");
		Reflect.setField(GiftToDoMsg, "EventFrom" , "UIMailAceept");
		Reflect.setField(GiftToDoMsg, "EventThingsName" ,btnName);
		Reflect.setField(GiftToDoMsg, "EventParam" , null);
		NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event" ,GiftToDoMsg);
	}
	
	public virtual void  Mail_Destroy ()
	{
	}

}
