/*
 * Spawns a copy of the m_gemInlaid prefab on release. It then posts "main_on_event" with a
 * DynamicObject payload describing a click from UIGemPanel to Menu that asks for Show.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using haxe.lang;
[Serializable]
public class CreateGemInlaid : MonoBehaviour
{
	public Transform m_gemInlaid;
	
	public virtual void on_release()
	{
		UnityEngine.Object.Instantiate(m_gemInlaid);
		// Observers read these fields by their exact key names, so the keys and the string values
		// must match what the receivers compare against.
		DynamicObject obj = new DynamicObject();
		Reflect.setField(obj,"EventType","click");
		Reflect.setField(obj,"EventNode","Menu");
		Reflect.setField(obj,"EventFrom","UIGemPanel");
		Reflect.setField(obj,"EventThingsName","Show");
		Reflect.setField(obj,"EventParam",null);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",obj);
	}
	
	public virtual void Main()
	{
	}
}
