using System;

using UnityEngine;





/*===========================

* Attach point: NULL

* Function: 在线礼包-领取按钮-脚本

* Time: 2014-4-1 16:54:07

* Version: 1.0

* Description: new

===========================*/
[Serializable]
public class OnlineReward_Gain_Reward_Click : MonoBehaviour {
	
	/*===========================
	* attribute
	===========================*/
	public object RewardId;
	/// <summary>
	/// Can be changed per button in the inspector. RewardId is typed object, which Unity does not
	/// serialize, so it must be set from code, or null is sent.
	/// </summary>
	public String EventThingsName = "GainReward";
	
	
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
		
		// RewardId is sent as is, and the receiver of main_on_event decides which reward it names.
		Reflect.setField(eventData,"EventParam",RewardId);
		
		Reflect.setField(eventData,"EventThingsName",EventThingsName);
		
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
