/*
 * Runs the war-camp choice window. It listens for show and hide notifications, hooks the close
 * button and three join buttons to on_release, and announces the prefab as created once those
 * observers are in place. Button releases become Choose or Hide events on main_on_event. A Hide
 * notification plays the closing animation before the window asks to be destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class M_SelectWarCamp : UnityEngine.MonoBehaviour
{
	//视图 数据对象
	public V_SelectWarCamp Viewer;
	
	public NotificationCenter Msger;
	
	public M_SelectWarCamp()
	{
	}
	
	public virtual void  Start()
	{
		M_SelectWarCamp self = this;
		self.init();
	}
	
	internal virtual void  init()
	{
		// 初始化监听事件
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSelectWarCampShowClose");
		Viewer.SelectWarCamp_Button_Close.AddObserver(this, "on_release");
		int i = 0;
		// Exactly three join buttons are hooked, so SelectWarCamp_Button_Join needs at least three
		// entries.
		while (i < 3)
		{
			Viewer.SelectWarCamp_Button_Join[i].AddObserver(this, "on_release");
			i++;
		}
		//创建cell成功,发送UI创建成功事件
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
	}
	
	/// <summary>
	/// As an iterator, this runs only while something enumerates it. Show sets the click layer to 1
	/// and plays Windows_Show. Hide plays Windows_Hide and waits for anim.clip's length before
	/// resetting the layer to 0 and asking for destruction.
	/// </summary>
	public virtual System.Collections.IEnumerator on_HxSelectWarCampShowClose(Notification e)
	{
		object thingsName = Reflect.field(e.data, "EventThingsName");
		//开启时播放界面显示动画，关闭时播放界面关闭动画
		if (RuntimeServices.EqualityOperator(thingsName, "Show"))
		{
			ClickLayer.NowClickLayer = 1;
			Viewer.anim.Play("Windows_Show");
		}
		else if (RuntimeServices.EqualityOperator(thingsName, "Hide"))
		{
			Viewer.anim.Play("Windows_Hide");
			yield return new UnityEngine.WaitForSeconds(Viewer.anim.clip.length);
			ClickLayer.NowClickLayer = 0;
			//销毁当前cell
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", null);
		}
	}
	
	public virtual void  on_release(Notification e)
	{
		DynamicObject eventInfo = new DynamicObject();
		Reflect.setField(eventInfo, "EventType", "click");
		Reflect.setField(eventInfo, "EventNode", "SelectWarCamp");
		Reflect.setField(eventInfo, "EventFrom", "UISelectWarCamp");
		Reflect.setField(eventInfo, "EventThingsName", "Choose");
		//获取按钮组件名称
		System.String name = ((UnityEngine.Object)(e.data as UnityEngine.GameObject)).name;
		// Random sends 0, blue sends 1 and orange sends 2. Close turns the event into Hide with a
		// null param. Any other name posts Choose without an EventParam.
		if (name == "SelectWarCamp_Button_Random")
			//选择阵营
			Reflect.setField(eventInfo, "EventParam", 0);
		else if (name == "SelectWarCamp_Button_blue_Join")
			Reflect.setField(eventInfo, "EventParam", 1);
		else if (name == "SelectWarCamp_Button_orange_Join")
			Reflect.setField(eventInfo, "EventParam", 2);
		else if (name == "SelectWarCamp_Button_Close"){
			//隐藏事件
			Reflect.setField(eventInfo, "EventThingsName", "Hide");
			Reflect.setField(eventInfo, "EventParam", null);
		}
		//向数据总线派送 客户端主动事件信息（携带 获名称、触发动作、以及可能的参数）
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventInfo);
	}
}
