using System;

using UnityEngine;





/*===========================

* Attach point: NULL

* Function: 在线礼包-关闭脚本

* Time: 2014-4-3 15:27:14

* Version: 1.0

* Description: new

===========================*/
[Serializable]
public class OnlineReward_Hide : MonoBehaviour {
	
	/*------------------- on_release -------------------*/
	/*!
	 *  \brief On mouse released.
	 *  
	 *  Release finger.
	*/
	public virtual void on_release () {//on finger leave
		haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
		
		Reflect.setField(eventData,"EventType","click");
		Reflect.setField(eventData,"EventNode","OnlineReward");
		
		Reflect.setField(eventData,"EventFrom","UIOnlineReward");
		
		// Closing does not hide the panel here. It posts to main_on_event with the same node and
		// source as the claim button, differing only in "Hide" and a null parameter.
		Reflect.setField(eventData,"EventThingsName","Hide");
		Reflect.setField(eventData,"EventParam",null);
		
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventData);
	}
	
	/*------------------- HXMain -------------------*/
	/*!
	 *  \brief HXMain.
	 *  
	 *  
	*/
	public virtual void Main(){}

}
