/*
 * Closes the menu panel when released. It pushes the panel to z -3000 and sends stop_update to its
 * great-grandparent. It then restores the click layer that MainSence_Accept on Game_new_Funtion
 * saved at Init. Finally it posts a "Done" click on "main_on_event" and destroys the
 * great-grandparent at once.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MainSence_Button_Down_RT : MonoBehaviour
{
	public Transform Game_new_Funtion;

	public Transform Game_new_Funtion_child;

	private MainSence_Accept MainSence_Accept_my;

	private bool r_flag;

	public virtual void Awake()
	{
		MainSence_Accept_my = (MainSence_Accept)Game_new_Funtion.GetComponent("MainSence_Accept");
		r_flag = true;
	}

	public virtual void on_release()
	{
		// r_flag makes the release act only once, so a second release cannot post "Done" again or
		// destroy twice.
		if (r_flag)
		{
			r_flag = false;
			Vector3 panelPos = transform.parent.parent.transform.localPosition;
			panelPos.z = -3000f;
			transform.parent.parent.transform.localPosition = panelPos;
			// stop_update is sent before old_layer is restored, so an Update on that object that
			// pins layer 5 no longer overrides the restored layer.
			transform.parent.parent.parent.SendMessage("stop_update");
			ClickLayer.NowClickLayer = MainSence_Accept_my.old_layer;
			DynamicObject dynamicObject = new DynamicObject();
			Reflect.setField(dynamicObject, "EventType", "click");
			Reflect.setField(dynamicObject, "EventNode", "GameMenu");
			Reflect.setField(dynamicObject, "EventFrom", "UIGameMenu");
			Reflect.setField(dynamicObject, "EventThingsName", "Done");
			Reflect.setField(dynamicObject, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
			Object.DestroyImmediate(transform.parent.parent.parent.gameObject);
		}
	}

	public virtual void HxTransRemove(int num)
	{
	}

	public virtual void Main()
	{
	}
}
