using System;
using UnityEngine;

/*===========================

* Attach point: NULL

* Function: 大转盘-按钮点击-脚本

* Description: new

===========================*/
/// <summary>
/// A maze button: a release posts Maze/EventFrom/EventThingsName. The tip's confirm button is
/// retargeted by Maze_Tip_Show_Hide (clearCD, ClearBossCD, BuyActionCount, BuyItemCount).
/// </summary>
[Serializable]
public class Maze_Click_Event : MonoBehaviour {

	public String EventFrom;

	public String EventThingsName;

	public virtual void on_release () {
		haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
		Reflect.setField(eventData,"EventType","click");
		Reflect.setField(eventData,"EventNode","Maze");
		Reflect.setField(eventData,"EventFrom",EventFrom);
		Reflect.setField(eventData,"EventThingsName",EventThingsName);
		Reflect.setField(eventData,"EventParam",null);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventData);
	}

	public virtual void Main(){}
}
