/*
 * Runs a page that shows an experience bar, a speed number, an efficiency note and a role model.
 * init builds the top-right info and tip controllers and hooks the Close, GetExp and Speed
 * buttons. It then subscribes to on_HxHangUpInfo and on_HxHangUpShowClose on the default center
 * and posts CreatePerfabDone. Incoming info events update the text and the progress bar, or
 * rebuild the role model. Button releases post GainExp, UpSpeed or Hide events. A Hide show/close
 * event plays the hide animation, waits for it to end, and then asks for this control to be
 * destroyed.
 */
using UnityEngine;
using System.Collections;
using haxe.lang;
using System.Collections.Generic;
using System;

[System.Serializable]
public class M_HangUp : MonoBehaviour {
	public V_HangUp Viewer;
	public NotificationCenter Msger;
	
	private TextMesh ProgressTextMesh;
	private TextMesh ProgressTextMesh2;
	
	private Transform ProgressBar;
	private TextMesh UpSpeedTextMesh;
	private TextMesh NotesTextMesh;
	private double _curPro;
	private double _maxPro;
	private double _minPro;
	
	private double starttime;
	private double endtime;
	
	/// <summary>
	/// The bar's x travel for full progress: at 100% the bar sits 4.83 to the right of origin_pos.
	/// </summary>
	private double progress_pos = 4.83f;
	
	private C_AllInfoRightUp _CommonInfo_Control;
	private C_HangUp_Tip _HangUpTip_C;
	/// <summary>
	/// The bar's empty position. set_progess always offsets from this value, not from the bar's
	/// current position, so repeated updates do not add up.
	/// </summary>
	private Vector3 origin_pos = new Vector3(-4.849406f, -0.03710938f, 0.1000004f);
	
	private C_PeopleDoll _C_PeopleDoll;
	
	public virtual void Start() {
		init();
	}
	
	private void init(){
		_CommonInfo_Control = new C_AllInfoRightUp();
		_CommonInfo_Control.Build(Msger,6,10,0);
		
		_HangUpTip_C = new C_HangUp_Tip();
		_HangUpTip_C.Build_Set(Msger,Viewer.HashMap["Tip"].GameObj,transform);
		
		ProgressBar = Viewer.HashMap["ProgressBar"].GameObj.transform;
		
		Viewer.HashMap["Close"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["GetExp"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["Speed"].Button.AddObserver(this,"on_release");
		
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxHangUpInfo");
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxHangUpShowClose");
		// Posted after both observers are added, so a reply sent in response can already reach
		// on_HxHangUpInfo.
		NotificationCenter.DefaultCenter().PostNotification(this,"CreatePerfabDone");
	}
	
	/// <summary>
	/// _C_PeopleDoll is assigned only by a CreateRole event, so this call relies on one having
	/// arrived first.
	/// </summary>
	public virtual void M_Destroy() {
		_CommonInfo_Control.Destroy();
		_HangUpTip_C.Destroy();
		_C_PeopleDoll.Destroy();
	}
	
	
	public virtual void on_HxHangUpInfo(Notification e) {
		this.starttime = System.DateTime.Now.Second;
		this.endtime = System.DateTime.Now.Second;
		
		DynamicObject action = (DynamicObject)Reflect.field(e.data, "EventParam");
		string EventThingsName = (string)Reflect.field(e.data, "EventThingsName");
		
		// Init, UpSpeed and GainExp carry SpeedNum, Efficiency and the experience fields.
		// RefreshExp carries only the experience fields, and CreateRole carries modelName.
		if(EventThingsName == "Init" || EventThingsName == "UpSpeed" || EventThingsName == "GainExp"){
		
			int speed = (int)Reflect.field(action, "SpeedNum");
		
			UpSpeedTextMesh = Viewer.HashMap["UpNum"].text;
			UpSpeedTextMesh.text = ColorFont.getColorText("#603913",speed + string.Empty); 

			_minPro = (double)Reflect.field(action, "Efficiency");

			NotesTextMesh = Viewer.HashMap["NotesText"].text;
			NotesTextMesh.text = ColorFont.getColorText("#ffff00",_minPro + "经验/分钟");
		
			expChange(action);
			
		}else if(EventThingsName == "CreateRole"){
		
			// The old doll is destroyed first so that only one model stays under RoleContainer.
			if(_C_PeopleDoll != null){
				_C_PeopleDoll.Destroy();
			}
			createRole(Reflect.field(action, "modelName").ToString());
			
		}else if(EventThingsName == "RefreshExp"){
			expChange(action);
		}
	}
	
	private void createRole(string AniName){
		
		_C_PeopleDoll = new C_PeopleDoll();
		_C_PeopleDoll.Build(null, AniName, Viewer.HashMap["RoleContainer"].GameObj.transform);
		M_PeopleDoll PeopleDollModel = _C_PeopleDoll.Modeler;

		// Position, rotation and 1.7 scale are fixed values for this page's role container.
		PeopleDollModel.SetPeopleLocationAndRoate(new Vector3(5f, 4.6f, 9.819646f), new Vector3(356, 0, 180));
		PeopleDollModel.HideBloodBar();			
		PeopleDollModel.SetName(string.Empty);
		PeopleDollModel.Play("idle");
		PeopleDollModel.Viewer.Model3D.localScale = new Vector3(1.7f,1.7f,1.7f);
		
	}
	
	
	private void expChange(object info){
		_curPro = Convert.ToDouble(Reflect.field(info,"CurrentExp"));
		_maxPro = Convert.ToDouble(Reflect.field(info,"MaxExp"));
		
		ProgressTextMesh = Viewer.HashMap["ProgressText"].text;
		ProgressTextMesh.text =  ColorFont.getColorText("#ffff00",_curPro+ " / " +_maxPro);
				
		ProgressTextMesh2 = Viewer.HashMap["UpNumShow"].text;
		ProgressTextMesh2.text = ColorFont.getColorText("#603913",_curPro+ " / " +_maxPro);
		
		set_progess(_curPro,_maxPro);
		
	}
	
	/// <summary>
	/// Worked example: 30 of 120 gives 0.25 × 4.83 = 1.2075, so x = -4.849406 + 1.2075 = -3.641906.
	/// A total of 0 gives an infinite or NaN ratio in double division rather than an exception.
	/// </summary>
	private void set_progess(double cur_num, double total_num) {
		double _pos = cur_num / total_num ;
		Vector3 cur_v3 = origin_pos;
		cur_v3.x = (float)(cur_v3.x + _pos * progress_pos);
		ProgressBar.transform.localPosition = cur_v3;
		// Posted on every progress update, naming the area passed to the screen mask.
		NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","HangUp_bottle_Back_Bg_Show_Area");
	}
	
	/// <summary>
	/// Hide waits for the length of the Windows_Hide clip before it drops ClickLayer to 0 and posts
	/// On_Destory_Control with c_hangup, so the removal comes only after the animation.
	/// </summary>
	public virtual System.Collections.IEnumerator on_HxHangUpShowClose(Notification e) {
		object EventThingsName = Reflect.field(e.data,"EventThingsName");
		if(object.Equals(EventThingsName, "Show")){
			ClickLayer.NowClickLayer = 1;
			Viewer.HashMap["HangUpPage"].GameObj.animation.Play("Windows_Show");
		}else if(object.Equals(EventThingsName, "Hide")){
			Viewer.HashMap["HangUpPage"].GameObj.animation.Play("Windows_Hide");
			yield return new WaitForSeconds(Viewer.HashMap["HangUpPage"].GameObj.animation["Windows_Hide"].clip.length);
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_hangup");	
		}
	}
	   
	/// <summary>
	/// Maps each button's GameObject name to the event name sent; releases with other names post
	/// nothing.
	/// </summary>
	public virtual void on_release(Notification e) {
		string button_name = (e.data as GameObject).name;
		if(button_name == "HangUp_GetExp_Btn"){
			sendData("GainExp");
		}else if(button_name == "HangUp_UpSpeed_Btn"){
			sendData("UpSpeed");
		}else if(button_name == "HangUP_Hide"){
			sendData("Hide");
		}
	}
	
	/// <summary>
	/// Same click envelope as the group-buy pages but under the HangUp node and with no EventParam.
	/// </summary>
	private void sendData(string EventThingsName){
		DynamicObject action = new DynamicObject();
		
		Reflect.setField(action,"EventType","click");
		Reflect.setField(action,"EventNode","HangUp");
		Reflect.setField(action,"EventFrom","UIHangUp");
		Reflect.setField(action,"EventThingsName",EventThingsName);
		
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",action);
	}
}
