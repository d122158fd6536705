/*
 * Handles one row in the alliance join-request list. SetInfo fills the row from a player record
 * and keeps its Id. Agree or Refuse posts main_on_event with an Answer action, a join code and
 * that player id.
 */
using System;
using UnityEngine;
using haxe.lang;


[System.Serializable]
public class M_TongPlayerApplyItem : MonoBehaviour
{
	public V_TongPlayerApplyItem Viewer;
	public NotificationCenter Msger;

	private int playerId;

	public virtual void Start()
	{
		AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		Viewer.AgreenBtn.AddObserver(this,"on_release");
		Viewer.RefuseBtn.AddObserver(this,"on_release");
	}

	void on_release(Notification e)
	{
		// Refuse sends join code 2 and Agree sends 1. A click from any other object sends nothing.
		if (Viewer.RefuseBtn.gameObject == e.data)
		{
			sendMessage(2);
		}
		else if (Viewer.AgreenBtn.gameObject == e.data)
		{
			sendMessage(1);
		}
	}

	private void sendMessage(object _param)
	{
		haxe.lang.DynamicObject eventObject = new haxe.lang.DynamicObject();
		haxe.lang.DynamicObject Param = new haxe.lang.DynamicObject();
		Reflect.setField(eventObject,"EventType","click");
		Reflect.setField(eventObject,"EventNode","TongPanel");
		Reflect.setField(eventObject,"EventFrom","UIDynamic");
		Reflect.setField(eventObject,"EventThingsName","Answer");
		// The later setField replaces this value, so EventParam is posted as the Param object
		// holding join and playerId.
		Reflect.setField(eventObject,"EventParam",_param);
		Reflect.setField(Param,"join",_param);
		Reflect.setField(Param,"playerId",playerId);
		Reflect.setField(eventObject,"EventParam",Param);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventObject);
	}

	public virtual void SetInfo(object _param) 
	{	
		Viewer.NameText.change_text((string)Reflect.field(_param, "Name"));
		Viewer.LevelText.text = ColorFont.getColorText("#500127", Reflect.field(_param, "Level").ToString());
		// playerId stays 0 until SetInfo runs, so SetInfo must run before a click.
		playerId = global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_param, "Id"));
	}


}
