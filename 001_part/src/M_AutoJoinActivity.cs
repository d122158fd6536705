/*
 * Handles a confirm-or-cancel prompt for joining an activity. The owner passes the activity id in
 * through get_huodong_id. On Confirm, on_release posts a "Join" event carrying that id and a
 * request to destroy "C_ActivityCommon". Every button press ends by destroying this component's
 * GameObject and the Viewer's.
 */
using System;
using Boo.Lang;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[Serializable]
public class M_AutoJoinActivity : MonoBehaviour
{
	
	public V_AutoJoinActivity Viewer;
	
	public NotificationCenter Msger;

	private string HuoDong_Id;//活动Id

	public virtual void Start()
	{
		this.init();
	}


	//====================自定义变量和函数
	
	//初始化
	private void init()
	{
		this.Viewer.Activity_Confirm.AddObserver(this, "on_release");//确认参加
		this.Viewer.Activity_Cancel.AddObserver(this, "on_release");//取消参加
	}
	
	//=======================按钮响应函数=================
	public virtual void on_release(Notification e)
	{
		
		DynamicObject sendObject = new DynamicObject();
		Reflect.setField(sendObject , "EventType", "click");
		Reflect.setField(sendObject , "EventNode", "Activity");
		Reflect.setField(sendObject , "EventFrom", "UIActivity");
		
		GameObject obj3 = e.data as GameObject;
		string str = obj3.name;
		if (str == "AutoJoinActivity_Button_Confirm")
		{
			//确认
			Reflect.setField(sendObject , "EventThingsName", "Join");
			// If get_huodong_id was never called, HuoDong_Id is still null and null is what gets
			// sent.
			Reflect.setField(sendObject , "EventParam", this.HuoDong_Id);
			
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", sendObject);
			
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_ActivityCommon");
			ClickLayer.NowClickLayer = 1;
		} else if (str == "AutoJoinActivity_Button_Cancel")
		{
			ClickLayer.NowClickLayer = 1;
		}
		
		// This runs for any press, recognised or not, so the prompt closes after a single click.
		UnityEngine.Object.Destroy(this.gameObject);
		UnityEngine.Object.Destroy(Viewer.gameObject);
		
	}
	
	//==============新UI架构
	//活动id
	public virtual void get_huodong_id(string _v)
	{
		this.HuoDong_Id = _v ;
	}
}
