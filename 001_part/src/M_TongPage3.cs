using System;
using UnityEngine;
using System.Collections;

//*************************************** M ***************************************
[Serializable]
public class M_TongPage3 : MonoBehaviour {

	/// <summary>
	/// View component whose fields hold every label, button, popup and prefab that this class fills
	/// in, moves or listens to.
	/// </summary>
	public V_TongPage3 Viewer		  = null;

	/// <summary>
	/// Page-local notification channel, used for page and camera messages; requests to the game
	/// logic go through NotificationCenter.DefaultCenter() instead (see sendMessage).
	/// </summary>
	public NotificationCenter Msger;

	//***************************************Attribute*********************************
	
	private int BtnType = 0;
	
	/// <summary>
	/// Where the ball detail panel appears; it is set by the tongWuhonBallInfoPos notification and
	/// applied when "BallInfo" data arrives.
	/// </summary>
	private Vector3 ballShowPos;
	/// <summary>
	/// One C_TongBall per Viewer.SoulBallList entry, in the same index order; tongSoulBallInit
	/// indexes it by that list's length.
	/// </summary>
	private ArrayList ballArrayList = new ArrayList();
	
	/// <summary>
	/// Vertical step between member rows, and the page width handed to the page drag. Rows stack
	/// without a gap per page, so row 13 sits at 13 × 0.25 = 3.25 above the first.
	/// </summary>
	private float MemberInfoEachDis  = 0.25f;
	private float MemberInfoPageDis  = 3.24f;
	/// <summary>
	/// Rows per page, used only to compute the page count.
	/// </summary>
	private int EachPageInfoNum		 = 13;
	
	/// <summary>
	/// Member row objects created by formMemberInfo, kept so the next member list can destroy them
	/// first.
	/// </summary>
	private ArrayList	MemberList   = null;
	//*************************************** Override [unity] *************************
	
	public virtual void Start(){
		// Balls are built before any observer is registered, so a later "SoulInfo" reply finds
		// ballArrayList already filled.
		init();
		AddEventListeners();
	}
	
	public virtual void AddEventListeners(){
		

		// Each observer name matches a private method of this class taking a Notification.
		Msger.AddObserver(this,"tongPageAutoFixCameraSet");
		Msger.AddObserver(this,"tongPageOnMessageCome3");

		Msger.AddObserver(this,"tongWuhonBallInfoPos");
		
		// Announces that page 3 exists; 3 is the same page index that tongPageAutoFixCameraSet
		// tests for.
		Msger.PostNotification(this,"tongPageCreateDone",3);
		
		
		//btn
		(Viewer.HashMap["btn_free"].Button).AddObserver(this,"on_release");
		(Viewer.HashMap["btn_gold"].Button).AddObserver(this,"on_release");
		(Viewer.HashMap["btn_money"].Button).AddObserver(this,"on_release");
		
		
		
		// The popup, checkbox and hide buttons share the on_release handler, which tells them
		// apart by the GameObject in e.data.
		Viewer.PopConfirmBtn.AddObserver(this,"on_release");
		Viewer.PopCancelBtn.AddObserver(this,"on_release");
		Viewer.PopCheckBoxBtn.AddObserver(this,"on_release");
		
		Viewer.HideBtn.AddObserver(this,"on_release");
		
	}
	
	private void init(){
		MemberList = new ArrayList();
		C_TongBall ball = null;
		int max = Viewer.SoulBallList.Length;
		for(int i = 0; i < max; i++){
			ball = new C_TongBall ();
			// SetType(i) ties each ball to its slot index.
			ball.Build(Msger,	Viewer.SoulBallList[i],	transform);
			ball.SetType(i);
			ballArrayList.Add(ball);
		}
	}
	
	private void on_release( Notification e ){
		// Each strengthen button sets click layer 2 while its popup is open and asks for that
		// option's window data; confirm, cancel and hide set the layer back to 1.
		if( Viewer.HashMap["btn_free"].GameObj == e.data ){
			ClickLayer.NowClickLayer = 2;
			
			BtnType = 0;
			
			sendMessage(BtnType, "StrengthenWindowInfo");
			
		}else if( Viewer.HashMap["btn_gold"].GameObj == e.data ){
			ClickLayer.NowClickLayer = 2;
			
			BtnType = 2;
			
			sendMessage(BtnType, "StrengthenWindowInfo");
			
		}else if( Viewer.HashMap["btn_money"].GameObj == e.data ){
			ClickLayer.NowClickLayer = 2;
			
			BtnType = 1;
			
			sendMessage(BtnType, "StrengthenWindowInfo");
			
		}else if( Viewer.PopConfirmBtn.gameObject == e.data ){
			
			ClickLayer.NowClickLayer = 1;
			
			// Confirm sends the BtnType of the last strengthen button clicked, then hides the
			// popup by setting its world z to -1100, the depth used on every hide path here.
			sendMessage(BtnType, "WuhonStrengthen");
			
			float z;
			int num	= -1100;
			Vector3 pos = Viewer.PopObj.transform.position;
			pos.z = z = num;
			Viewer.PopObj.transform.position =  pos;

		}else if( Viewer.PopCancelBtn.gameObject == e.data ){
			
			ClickLayer.NowClickLayer = 1;
			
			float z;
			int num	= -1100;
			Vector3 pos = Viewer.PopObj.transform.position;
			pos.z = z = num;
			Viewer.PopObj.transform.position =  pos;
			
		}else if( Viewer.PopCheckBoxBtn.gameObject == e.data ){
			// Flips the checkbox mark; each time the strengthen window opens, the mark is cleared
			// again.
			if(Viewer.PopCheckBox.renderer.enabled){
				Viewer.PopCheckBox.renderer.enabled = false;
			}else{
				Viewer.PopCheckBox.renderer.enabled = true;
			}
			
		}else if( Viewer.HideBtn.gameObject == e.data ){
			// The hide button's parent is the ball detail panel that tongSoulBallInfoInit moves to
			// ballShowPos.
			Viewer.HideBtn.transform.parent.position = new Vector3(-1000, -1000, -1100);
			
			ClickLayer.NowClickLayer = 1;
		}
		
	}
	
	private void tongWuhonBallInfoPos(Notification notification){
		// The payload must be a boxed Vector3, or the unboxing cast throws.
		ballShowPos = (Vector3) notification.data;
	}
	
	/// <summary>
	/// Wraps a click event in a Haxe dynamic object with fixed type, node and source fields, and
	/// posts it as "main_on_event" on the default center.
	/// </summary>
	private void sendMessage(object _param, string _eventThingsName){
		haxe.lang.DynamicObject _data = new haxe.lang.DynamicObject();

		Reflect.setField(_data, "EventType",	 "click");
		Reflect.setField(_data, "EventNode",	 "TongPanel");
		Reflect.setField(_data, "EventFrom",	 "UIWuhon");
		Reflect.setField(_data, "EventThingsName",_eventThingsName);
		Reflect.setField(_data, "EventParam",	_param);

		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", _data);
	}
	
	private void tongPageOnMessageCome3(Notification notification){
		
		
		// Replies are routed by EventThingsName; names not listed below are ignored.
		string eventThingsName = (string) Reflect.field(notification.data,"EventThingsName");
		
		if(eventThingsName == "SoulInfo"){
			tongSoulBallInit((haxe.lang.DynamicObject)Reflect.field(notification.data,"EventParam"));
			
		}else if(eventThingsName == "MemberInfo"){
			tongSoulMemberInfoInit(Reflect.field(notification.data,"EventParam"));
			
			// After the rows are built, asks the mask to open its shield for this page's show
			// area.
			NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Tong_Main_Page3_set_Show_Area");
			
		}else if(eventThingsName == "Show"){
			// "Show" re-posts index 3, so tongPageAutoFixCameraSet moves this page back to the
			// origin.
			Msger.PostNotification(this, "tongPageAutoFixCameraSet", 3);
			//fix下tip
			Msger.PostNotification(this, "onTipTypeBtnClicked", 3);
		}else if(eventThingsName == "BallInfo"){
			tongSoulBallInfoInit(Reflect.field(notification.data,"EventParam"));
			
		}else if(eventThingsName == "StrengthenWindowInfo"){
			tongSoulStrengthenWindowInit(Reflect.field(notification.data,"EventParam"));
			
		}else if(eventThingsName == "SoulStrengthenBtnState"){
			tongSoulSetStrengthenButtonState(Reflect.field(notification.data,"EventParam"));
			
		}
		
		
	}
	
	private void tongSoulMemberInfoInit(object _param){
		clearMemberList();
		
		// Page count is ceil(members / 13). For example, 27 members gives 27 / 13 ≈ 2.08, which
		// becomes 3 pages. An empty array gives 0 pages and no rows.
		int member_num = HxArray.getLength((Array)_param);
		int page_num = (int)Mathf.Ceil(UnityScript.Lang.UnityBuiltins.parseFloat(member_num.ToString()) / 
								UnityScript.Lang.UnityBuiltins.parseFloat(EachPageInfoNum.ToString()));
		Viewer.MemberPageDrag.init_page_info(page_num, 1, MemberInfoPageDis);
		
		
		int i = 0;
		Vector3 start_v3 = Viewer.MemberInfoStartPoint.transform.localPosition;
		Vector3 memberInfoV3 = Viewer.MemberInfoStartPoint.transform.localPosition;
		for(; i < member_num; i++){
			
			haxe.lang.DynamicObject member_info = (haxe.lang.DynamicObject) HxArray.getChildByIndex((Array) _param, i);
			
			formMemberInfo(member_info, memberInfoV3);
		  
			memberInfoV3.y += MemberInfoEachDis;
		}
		
	}
	
	/// <summary>
	/// The row is first parented to the start point's parent so that _pos is read in that local
	/// space. Reparenting to the drag container then keeps its world position, so it scrolls with
	/// the pages.
	/// </summary>
	private void formMemberInfo(haxe.lang.DynamicObject member_info, Vector3 _pos){
		//保存信息
		Transform memberInfoT = (Transform)Instantiate(Viewer.MemberInfo, _pos, Quaternion.identity);
		
		MemberList.Add(memberInfoT.gameObject);
		
		memberInfoT.parent = Viewer.MemberInfoStartPoint.transform.parent;
		memberInfoT.localPosition = _pos;
		memberInfoT.parent = Viewer.MemberPageDrag.transform;
		
		
		V_TongSoulMember v_member = memberInfoT.GetComponent<V_TongSoulMember>() as V_TongSoulMember;
		// Duty, Name and SoulExploit must all be present, because ToString is called on each.
		v_member.MemberDutyText.text = ((Reflect.field(member_info, "Duty")) as object).ToString();
		v_member.MemberNameText.text = ((Reflect.field(member_info, "Name")) as object).ToString();
		v_member.MemberSoulExploitText.text = ((Reflect.field(member_info, "SoulExploit")) as object).ToString();
	}
	
	private void clearMemberList(){
		int max = MemberList.Count;
		for(int i = 0; i < max; i++){
			GameObject go = MemberList[i] as GameObject;
			// Destroyed immediately rather than at frame end, so old rows never sit beside the new
			// ones.
			DestroyImmediate(go);
		}
		MemberList.Clear ();
	}	
	
	private void tongSoulBallInfoInit(object _param){
		haxe.lang.DynamicObject _data = (haxe.lang.DynamicObject) _param;
		
		// Values are read with "as string", so a field that is not a string leaves the label null.
		Viewer.AddtionTitle.text = ((Reflect.field(_data, "Title")) as string);
		Viewer.AddtionValue.text = ((Reflect.field(_data, "Text")) as string);
		Viewer.NextLevelNeedSoul.text = ((Reflect.field(_data, "NextLvNeed")) as string);
		Viewer.HideBtn.transform.parent.position = ballShowPos;
		
	}
	
	private void tongSoulStrengthenWindowInit(object _param){
		haxe.lang.DynamicObject _data = (haxe.lang.DynamicObject) _param;
		
		
		Viewer.PopTitleText.text			= ((Reflect.field(_data, "Title"))  as string);
		Viewer.PopTimesLeftText.text		= ((Reflect.field(_data, "TimesLeft")) as string);
		Viewer.PopMoneyText.text			= ((Reflect.field(_data, "GetInfo")) as string);
		
		
		object cost_info = Reflect.field(_data, "CostInfo");
		// The money label ends as CostInfo when that is a non-empty value, and otherwise as empty.
		if( cost_info != null && !cost_info.Equals(string.Empty) ){
			Viewer.PopMoneyText.text		= (cost_info as string);
		}else{
			Viewer.PopMoneyText.text			= string.Empty;
		}
		
		Viewer.PopCheckBox.renderer.enabled	= false;
		
		float z;
		int num	= 11;
		Vector3 pos = Viewer.PopObj.transform.localPosition;
		pos.z = z = num;
		// The popup is shown by setting local z to 11, the counterpart of the -1100 hide depth.
		Viewer.PopObj.transform.localPosition =  pos;
	}
	
	private void tongSoulBallInit(haxe.lang.DynamicObject _data){
		object ballInfoT	= Reflect.field(_data, "BallInfo");
		string soulNum		= (Reflect.field(_data, "TongSoulNum") as string);
		object tongAddition	= Reflect.field(_data, "TongAddtion");
		
		
		int max1			= HxArray.getLength((Array)ballInfoT);
		int max2			= HxArray.getLength((Array)tongAddition);
		int max3			= Viewer.SoulBallList.Length;
		
		C_TongBall ball		 = null;
		
		// Every ball is refreshed. Slots past the end of BallInfo are cleared; for example, with 5
		// balls and 3 entries, balls 3 and 4 get SetData(null, false).
		for(int i = 0; i < max3; i++){
			ball = ballArrayList[i] as C_TongBall;
			if( i < max1 ){
				ball.SetData(HxArray.getChildByIndex((Array)ballInfoT, i), true);
			}else{
				ball.SetData(null, false);
			}
		}
		
		((Viewer.TotalSoulText)).text = soulNum.ToString();
		
		
		
		// Addition labels with data get a "+" prefix and local z 1. The rest are hidden at world z
		// -1100.
		for(int i = 0; i < Viewer.TotalAddtionEffect.Length	; i++){

			if( i < max2 ){
				((Viewer.TotalAddtionEffect[i])).text = "+" +  (HxArray.getChildByIndex((Array) tongAddition, i));
				float z;
				int num	= 1;
				Vector3 pos = Viewer.TotalAddtionEffect[i].transform.localPosition;
				pos.z = z = num;
				Viewer.TotalAddtionEffect[i].transform.localPosition =  pos;
				
			}else{
				float z;
				int num	= -1100;
				Vector3 pos = Viewer.TotalAddtionEffect[i].transform.position;
				pos.z = z = num;
				Viewer.TotalAddtionEffect[i].transform.position =  pos;
			}
		}

		
		
	}
	
	private void tongSoulSetStrengthenButtonState(object _param){
		
		bool flag;
		
		// The payload holds three booleans in the order free, money, gold. A true value shows that
		// button at local z 7, and false hides it at world z -1100.
		flag = (bool)HxArray.getChildByIndex((Array) _param , 0);
		if( flag ){
			// Only the free button also changes its label colour: yellow when enabled, white when
			// hidden.
			Viewer.HashMap["btn_free"].text.text			= ColorFont.getColorText("#ffff03","免费修炼");
			float z;
			int num	= 7;
			Vector3 pos = Viewer.HashMap["btn_free"].GameObj.transform.localPosition;
			pos.z = z = num;
			Viewer.HashMap["btn_free"].GameObj.transform.localPosition =  pos;
			
			
		}else{
			Viewer.HashMap["btn_free"].text.text			= ColorFont.getColorText("#ffffff","免费修炼");
			float z;
			int num	= -1100;
			Vector3 pos = Viewer.HashMap["btn_free"].GameObj.transform.position;
			pos.z = z = num;
			Viewer.HashMap["btn_free"].GameObj.transform.position =  pos;
		}
		
		
		flag = (bool)HxArray.getChildByIndex((Array) _param , 1);
		if( flag ){
			
			
			float z;
			int num	= 7;
			Vector3 pos = Viewer.HashMap["btn_money"].GameObj.transform.localPosition;
			pos.z = z = num;
			Viewer.HashMap["btn_money"].GameObj.transform.localPosition =  pos;
			
		}else{
			float z;
			int num	= -1100;
			Vector3 pos = Viewer.HashMap["btn_money"].GameObj.transform.position;
			pos.z = z = num;
			Viewer.HashMap["btn_money"].GameObj.transform.position =  pos;
		}
		
		flag = (bool)HxArray.getChildByIndex((Array) _param , 2);
		if( flag ){

			
			float z;
			int num	= 7;
			Vector3 pos = Viewer.HashMap["btn_gold"].GameObj.transform.localPosition;
			pos.z = z = num;
			Viewer.HashMap["btn_gold"].GameObj.transform.localPosition =  pos;
		}else{
			float z;
			int num	= -1100;
			Vector3 pos = Viewer.HashMap["btn_gold"].GameObj.transform.position;
			pos.z = z = num;
			Viewer.HashMap["btn_gold"].GameObj.transform.position =  pos;
		}
		
		
		
	}
	
	
	private void  tongPageAutoFixCameraSet(Notification e){
		int _data = (int)e.data;
		
		// Only index 3 belongs to this page. It is placed at the origin and its left list stops
		// following the screen, while any other index moves the page to (-1000, -1000).
		if(_data == 3){
			Viewer.transform.localPosition = new Vector3(0F, 0F, 0F);
			set_fix_screen_init(Viewer.LeftListBox);
			
			
		}else{
			Viewer.transform.localPosition = new Vector3(-1000F, -1000F, 0F);
		}
	}
	
		//UI 跟随屏幕移动
	private void set_fix_screen_init(GameObject _trans){
	   // LeftListBox must carry an AutoFixScreen component, or _afs is null.
	   AutoFixScreen _afs = (AutoFixScreen) _trans.GetComponent("AutoFixScreen");
	   _afs.set_location_autoIsFalse();
	}

	
}
