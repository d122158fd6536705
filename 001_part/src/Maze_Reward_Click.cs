using System;

using UnityEngine;





/*===========================

* Attach point: NULL

* Function: 大转盘点击领取按钮-点击脚本

* Time: 2014/4/27 13:43

* Version: 1.0

===========================*/
[Serializable]
public class Maze_Reward_Click : MonoBehaviour {
	/*===========================
	* attribute
	===========================*/
	
	public String EventThingsName;
	public Transform maze_game_T;
	public Transform rewardTip_T;
	
	private Maze_Init maze_game_JS;
	
	/*------------------- Awake -------------------*/
	/*!
	 *  \brief First call, at preload .
	 *  
	 *  Can add init call and some hide work.
	 *  Invoke at before Start(). When created a prefab
	*/
	public virtual void Awake () {//when object is created
		// The component is looked up by name, so if maze_game_T has no Maze_Init, maze_game_JS is
		// null and the first release throws.
		maze_game_JS = (Maze_Init)(maze_game_T.GetComponent("Maze_Init"));
	}
	
	/*------------------- on_release -------------------*/
	/*!
	 *  \brief On mouse released.
	 *  
	 *  Release finger.
	*/
	public virtual void on_release () {//on finger leave
		// Only a value of exactly 1 sends the claim event; any other value opens the reward tip
		// instead.
		if (maze_game_JS.isGetReward == 1){
			haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
			
			Reflect.setField(eventData,"EventType","click");
			Reflect.setField(eventData,"EventNode","Maze");
			
			Reflect.setField(eventData,"EventFrom","UIMaze");
			Reflect.setField(eventData,"EventThingsName",EventThingsName);
			Reflect.setField(eventData,"EventParam",null);
			
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventData);
		} else {
			if (rewardTip_T != null){
				// The tip is shown by moving it to its parent's origin; when no tip is assigned,
				// the tap does nothing.
				rewardTip_T.localPosition = new Vector3(0,0,0);
				ClickLayer.NowClickLayer = 2;
			}
		}
	}

	/*------------------- HXMain -------------------*/
	/*!
	 *  \brief HXMain.
	 *  
	 *  
	*/
	public virtual void Main(){}

}
