using System;

using UnityEngine;





/*===========================

* Attach point: NULL

* Function: 大转盘-小喇叭转动提示-脚本

* Time: 2014-4-28 15:12:35

* Version: 1.0

* Description: new

===========================*/
[Serializable]
public class Maze_Turning_tip : MonoBehaviour {
	
	
	/*------------------- on_release -------------------*/
	/*!
	 *  \brief On mouse released.
	 *  
	 *  Release finger.
	*/
	public virtual void on_release() {//on finger leave
		haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
		
		Reflect.setField(eventData,"EventType","click");
		Reflect.setField(eventData,"EventNode","Notice_Send");
		
		Reflect.setField(eventData,"EventFrom","HxNoticeCommon");
		Reflect.setField(eventData,"EventThingsName","Msg");
		// The parameter is a markup string passed through unchanged. It goes out on
		// "on_event_out", not on "main_on_event" like the other buttons.
		Reflect.setField(eventData,"EventParam","<s:0.048><c:ffff00>破阵行动中");
		
		NotificationCenter.DefaultCenter().PostNotification(this,"on_event_out",eventData);
	}
	
	/*------------------- HXMain -------------------*/
	/*!
	 *  \brief HXMain.
	 *  
	 *  
	*/
	public virtual void Main(){}

}
