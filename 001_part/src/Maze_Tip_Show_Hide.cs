/*
 * Drives a tip dialog and a boss cooldown row for the maze UI from one notification,
 * on_HxMazeTipShowClose, registered in Awake. Tip requests fill the text through
 * set_contents_text, move the extra hint line in or out of view and retarget the confirm button's
 * Maze_Click_Event so its event matches the tip. hideAnimation later closes the window and
 * restores the click layer chosen by the last tip through clickLayerNum. Boss cooldown events
 * instead swap the clear button and its hint text and write the cooldown value into a TextMesh.
 */
using System;

using UnityEngine;





/*===========================

* Attach point: NULL

* Function: 大转盘-立即扫荡，增加次数，清CD-提示框-脚本

* Time: 2014-4-28 14:53:18

* Version: 1.0

* Description: new

===========================*/
[Serializable]
public class Maze_Tip_Show_Hide : MonoBehaviour {
	
	/*===========================
	* attribute
	===========================*/
	public Transform tip_sure_T;
	public Transform tip_T;
	public Transform tip_text_T;//立即扫荡的提示文本
	public Transform boss_cool_time_T;
	public Transform boss_clear_btn_T;
	public Transform boss_tip_text_T;//立即扫荡的提示文本
	
	private Maze_Click_Event tip_sure_Js;
	
	/// <summary>
	/// Click layer that hideAnimation restores: 1 after the UIMaze tips; 0 after the boss tip, and
	/// any value other than 1 restores layer 2. Starts at 0 from Awake.
	/// </summary>
	private int clickLayerNum;
	
	/*------------------- Awake -------------------*/
	/*!
	 *  \brief First call, at preload .
	 *  
	 *  Can add init call and some hide work.
	 *  Invoke at before Start(). When created a prefab
	*/
	public virtual void Awake () {//when object is created
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxMazeTipShowClose");
		
		// tip_sure_T must carry a Maze_Click_Event, because its EventFrom and EventThingsName are
		// overwritten by each tip request below.
		tip_sure_Js = (Maze_Click_Event)(tip_sure_T.GetComponent("Maze_Click_Event"));
		
		clickLayerNum = 0;
	}
	
	/*------------------- on_HxMazeTipShowClose -------------------*/
	public virtual void on_HxMazeTipShowClose(Notification e){
		
		object noticedata = Reflect.field(e.data,"EventParam");
		TextMesh textMesh_boss = null;
		// Looked up on every notification, whatever its name, so boss_cool_time_T must be assigned
		// even for tips that never touch the cooldown text.
		textMesh_boss = (TextMesh)(boss_cool_time_T.GetComponent(typeof(TextMesh)));
		
		object eventData = Reflect.field(e.data,"EventThingsName");
		if (object.Equals(eventData, "clearCDTips")){
			
			// The extra hint text is hidden for the two CD tips and shown only for the two buy
			// tips.
			this.set_gameobject_show_hide(tip_text_T,false,0);
			
			this.set_contents_text(noticedata);
			
			tip_sure_Js.EventFrom = "UIMaze";
			tip_sure_Js.EventThingsName = "clearCD";
			
			clickLayerNum = 1;
			
		} else if (object.Equals(eventData, "ClearBossCDTips")){
			this.set_gameobject_show_hide(tip_text_T,false,0);
			
			this.set_contents_text(noticedata);
			
			tip_sure_Js.EventFrom = "UIBossMaze";
			tip_sure_Js.EventThingsName = "ClearBossCD";
			
			clickLayerNum = 0;
			
		} else if (object.Equals(eventData, "BuyActionCountTips")){
			this.set_gameobject_show_hide(tip_text_T,true,0);
			
			this.set_contents_text(noticedata);
			
			tip_sure_Js.EventFrom = "UIMaze";
			tip_sure_Js.EventThingsName = "BuyActionCount";
			
			clickLayerNum = 1;
			
		} else if (object.Equals(eventData, "BuyItemCountTips")){
			this.set_gameobject_show_hide(tip_text_T,true,0);
			
			this.set_contents_text(noticedata);
			
			tip_sure_Js.EventFrom = "UIMaze";
			tip_sure_Js.EventThingsName = "BuyItemCount";
			
			clickLayerNum = 1;
			
	} else if (object.Equals(eventData, "TipsHide")){
			
			// Closes the tip without changing its contents or the confirm button's target.
			this.hideAnimation();
			
		} else if (object.Equals(eventData, "bossCoolTime")){
			this.set_gameobject_show_hide(boss_clear_btn_T,true,2.78f);
			this.set_gameobject_show_hide(boss_tip_text_T,false,0);
			
			// String concatenation turns EventParam into text, and a null param becomes an empty
			// string. The clear button has just been moved to y 2.78 and the hint pushed below
			// view.
			textMesh_boss.text = (noticedata + "");
			
		} else if (object.Equals(eventData, "ClearBossCD")){
			this.set_gameobject_show_hide(boss_clear_btn_T,false,0);
			this.set_gameobject_show_hide(boss_tip_text_T,true,2.750838f);
			
			textMesh_boss.text = ("");
			
			// ClearBossCD both resets the cooldown row and closes the tip, while CountOver below
			// only resets the row.
			this.hideAnimation();
		} else if (object.Equals(eventData, "CountOver")){
			this.set_gameobject_show_hide(boss_clear_btn_T,false,0);
			this.set_gameobject_show_hide(boss_tip_text_T,true,2.750838f);
			
			textMesh_boss.text = ("");
		} else if (object.Equals(eventData, "ClearCD")){
			
			this.hideAnimation();
			
		}
	}
	
	/*------------------- hideAnimation -------------------*/
	public virtual void hideAnimation(){
		// Layer 3 was set while the tip was shown, and this hands clicks back to the window
		// underneath.
		if (clickLayerNum == 1){
			ClickLayer.NowClickLayer = 1;
		} else {
			ClickLayer.NowClickLayer = 2;
		}
		animation.Play("Windows_Hide");
	}
	
	/*------------------- set_contents_text -------------------*/
	public virtual void set_contents_text(object infoData){
		ColorTextMain set_content = (ColorTextMain)(tip_T.GetComponent("ColorTextMain"));
		
		String labHTMLText = infoData + "";
		
		set_content.change_text(labHTMLText);
		
		// Layer 3 stays in force while the tip is visible and is replaced only by hideAnimation.
		ClickLayer.NowClickLayer = 3;
		
		animation.Play("Windows_Show");
	}
	
	/// <summary>
	/// Shows by setting local y to _Y and hides by setting local y to -20, keeping x and z.
	/// Example: true with 2.78 puts the object at y 2.78, and false ignores _Y.
	/// </summary>
	public virtual void set_gameobject_show_hide(Transform gameobject_p,bool flag_s,double _Y){
		if (flag_s) {
			double _LocalPositionY = _Y;
			
			Vector3 tempVector = gameobject_p.transform.localPosition;
			tempVector.y = (float)_LocalPositionY;
			
			gameobject_p.transform.localPosition = tempVector;
		} else {
			int num = -20;
			
			Vector3 negtiveV = gameobject_p.transform.localPosition;
			negtiveV.y = num;
			
			gameobject_p.transform.localPosition = negtiveV;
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
