/*
 * Builds and shows the scrollable mission list. Each on_HxMission notification discards the
 * previous items and creates one C_Mission_Item per entry in EventParam. It stacks them by adding
 * each item's returned height to nowTextPos.y, then sets the scroll extent and the count label.
 * The list opens through the mission button, which is gated on tollgate progress, or through
 * Receive_Open_Misson, and it closes through the list button. missionTipsShow, heard on Msger,
 * lowers the count and shows the tips badge.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityScript.Lang;

public class M_Mission : MonoBehaviour
{
	public V_Mission Viewer;
	public NotificationCenter Msger;
	private Vector3 nowTextPos;
	/// <summary>
	/// Controls created by the last on_HxMission, kept so clearData can destroy them.
	/// </summary>
	private UnityScript.Lang.Array missionItemArr;
	/// <summary>
	/// Set to the entry count, then lowered once per missionTipsShow.
	/// </summary>
	private int missionInProgressNum;
	public virtual void  Start (){
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxMission");
		NotificationCenter.DefaultCenter ().AddObserver (this, "Receive_Open_Misson");
		this.missionItemArr = new UnityScript.Lang.Array();
		(((Viewer)).HashMap["MissionBtn"]).Button.AddObserver (this, "on_release");
		(((Viewer)).HashMap["MissionListBtn"]).Button.AddObserver (this, "on_release");
		this.Viewer.DuplicateBtn.AddObserver (this, "on_release");
		this.Msger.AddObserver (this, "missionTipsShow");
	}
	
	public virtual void  on_HxMission (Notification e){
		// Must run first, because it resets nowTextPos to the start edge that the loop advances.
		this.clearData ();
		this.Viewer.MissionSlip.reset_page_pos ();
		object missionArray = Reflect.field (e.data, "EventParam");
		object temp_missionArray = missionArray;
		int tempLen = HxArray.getLength ((Array)temp_missionArray);
		missionInProgressNum = tempLen;
		haxe.lang.DynamicObject tempObj = null;
		C_Mission_Item tempMissionItemC = null;
		M_Mission_Item tempMissionItemM = null;
		int i;
		for (i = 0; i < tempLen; i ++){
			object temp_missionArray1 = missionArray;
			object temp_i = HxArray.getChildByIndex ((Array)temp_missionArray1, i);
			tempObj = (haxe.lang.DynamicObject)(temp_i);
			tempMissionItemC = new C_Mission_Item ();
			tempMissionItemC.Build (this.Msger, this.Viewer.MissionItem, (((Viewer)).MissionSlip.groupObj).transform, ((Component)(this)).transform);
			tempMissionItemM = (M_Mission_Item)(((C_Mission_Item)(tempMissionItemC)).modeler.GetComponent<M_Mission_Item> ());
			// Each item is placed at the current position and returns its height, which moves the
			// next one along. For example, heights 0.6 and 0.9 leave nowTextPos.y 1.5 past the
			// start edge.
			nowTextPos.y = nowTextPos.y + ((M_Mission_Item)(tempMissionItemM)).MissionListInit (tempObj, nowTextPos, i);
			this.missionItemArr.push (tempMissionItemC);	
		}
		NotificationCenter.DefaultCenter ().PostNotification (this, "mask_screen_set_all_shield_open", "Mission_Show_Area");
		float _tmp;
		// The scroll end is the sum of the item heights, measured from the start edge's world y.
		_tmp = nowTextPos.y - (((Viewer)).MissionSlip.StartEdgePosObj.transform.position.y);
		float tmpHeight = _tmp;
		this.Viewer.MissionSlip.set_end_edge_pos_dis (new Vector3((float)0, tmpHeight, (float)0));
		(((Viewer)).HashMap["MissionBtn"]).text.text = missionInProgressNum.ToString ();
	}
	
	public virtual void  Receive_Open_Misson (Notification e){
		((((Viewer)).transform)).animation.Play ("mission_list_show");
		(((Viewer)).HashMap["MissionBtn"]).GameObj.SetActive (false);
		NotificationCenter.DefaultCenter ().PostNotification (this, "turnTableButtonShowHide", false);
	}
	
	private void  clearData (){
		// Restarts the layout from the start edge, hides the tips badge and destroys every control
		// from the previous list.
		this.nowTextPos = (((Viewer)).MissionSlip.StartEdgePosObj.transform.position);
		(((Viewer)).HashMap["MissionBtnTips"]).GameObj.SetActive (false);
		C_Mission_Item tempMissionItem = null;
		int i;
		for (i = 0; i < this.missionItemArr.length; i ++){
			object item = this.missionItemArr [i];
			tempMissionItem = (C_Mission_Item)(item);
			((ControlBase)tempMissionItem).Destroy ();
		}
		this.missionItemArr = new UnityScript.Lang.Array();
	}
	
	public virtual System.Collections.IEnumerator on_release (Notification e){
		if (e.data == ((Component)(((Viewer)).HashMap["MissionBtn"]).Button).gameObject) {
			// The list opens only when HxTollgateManager's maximum tollgate index is above 2;
			// otherwise a tip text is posted instead.
			if (HxTollgateManager.instance ().getMaxTollgateIndex () > 2) {
				((((Viewer)).transform)).animation.Play ("mission_list_show");
				(((Viewer)).HashMap["MissionBtn"]).GameObj.SetActive (false);
				NotificationCenter.DefaultCenter ().PostNotification (this, "turnTableButtonShowHide", false);
			} else {
				NotificationCenter.DefaultCenter ().PostNotification (this, "system_tip_show_text", "<s:0.042><c:ffff00>请先打通第二关，解锁任务界面");
			}
		} else {
			if (e.data == ((Component)(((Viewer)).HashMap["MissionListBtn"]).Button).gameObject) {
				((((Viewer)).transform)).animation.Play ("mission_list_hide");
				// Waits for the length of the animation's clip before showing the mission button
				// and the turntable button again.
				yield return new WaitForSeconds (((((Viewer)).transform)).animation.clip.length);
				(((Viewer)).HashMap["MissionBtn"]).GameObj.SetActive (true);
				NotificationCenter.DefaultCenter ().PostNotification (this, "turnTableButtonShowHide", true);
			} else {
				// The duplicate button asks the menu to show the game levels view.
				if (e.data == ((Component)(((Viewer.DuplicateBtn)).transform)).gameObject) {
					object data = new haxe.lang.DynamicObject();
					Reflect.setField (data, "EventType", "click");
					Reflect.setField (data, "EventNode", "Menu");
					Reflect.setField (data, "EventFrom", "UIGameLevels");
					Reflect.setField (data, "EventThingsName", "Show");
					Reflect.setField (data, "EventParam", null);
					NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", data);
				}
			}
		}
	}
	
	private void  missionTipsShow (){
		// Called once per item that reports COMPLETE, and each call also reveals the tips badge.
		missionInProgressNum--;
		(((Viewer)).HashMap["MissionBtnTips"]).GameObj.SetActive (true);
	}
}
