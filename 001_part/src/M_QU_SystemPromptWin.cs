/*
 * Handles the two buttons of a system prompt window. The recharge button sets the click layer and
 * posts a "Money" event for PersonQualityLvUp to main_on_event. Any release, whether recharge or
 * cancel, then asks for the window to close.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;
using haxe.lang;


[Serializable]
public class M_QU_SystemPromptWin : MonoBehaviour
{
	

	public V_QU_SystemPromptWin Viewer;
	public NotificationCenter Msger;
	public M_QU_SystemPromptWin()
	{
	}
	public virtual void Init()
	{
		Viewer.RechargeBtn.AddObserver(this, "on_release");
		Viewer.CancelBtn.AddObserver(this, "on_release");
	}
	public virtual void on_release(Notification e)
	{
		object eventData = e.data;
		if (RuntimeServices.EqualityOperator(eventData, Viewer.RechargeBtn.gameObject))
		{
			// Set before the event is posted, so handlers of main_on_event see layer 1.
			ClickLayer.NowClickLayer = 1;
			DynamicObject param = new DynamicObject();
			Reflect.setField(param, "EventType", "click");
			Reflect.setField(param, "EventNode", "PersonQualityLvUp");
			Reflect.setField(param, "EventFrom", "UISystemPromt");
			Reflect.setField(param, "EventThingsName", "Money");
			Reflect.setField(param, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", param);
		}
		// Runs for every release, recharge included, and posts the close through a coroutine on
		// Msger rather than at once.
		StartCoroutine_Auto(this.Msger.AsynPostNotification(this, "SystemPromptWinClose", null));
	}
}
