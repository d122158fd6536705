/*
 * Runs the online reward panel, which has two scrollable lists (top and bottom) of reward item
 * prefabs, a days counter and a countdown text. Start posts "CreatePerfabDone" first, then
 * registers for "on_HxOnlineRewardShowClose", "on_HxOnlineRewardInfo" and the Close button. An
 * Init info event destroys earlier items and writes OnlineDays. It then builds the top list from
 * OnlineGift and the bottom list from FirstOnlineGift. "refreshTime" updates the bottom time text.
 * Close posts a Hide click to "main_on_event", and a later Hide show/close event lowers the click
 * layer and asks for the control to be destroyed.
 */
using System;
using System.Collections;
using UnityEngine;
using haxe.lang;

//在线奖励　主面板
[Serializable]
public class M_OnlineReward:MonoBehaviour {
	public V_OnlineReward Viewer;
	
	public NotificationCenter Msger;
	
	/// <summary>
	/// Holds the item controller built most recently. Every new controller is also added to
	/// TopItems or DownItems, which is how CleanItem reaches it.
	/// </summary>
	private C_OnlineRewardItem C_OnlineRewardItem;
	
	/// <summary>
	/// Allocated in AddEventListeners, so CleanItem relies on Start having run.
	/// </summary>
	private ArrayList TopItems;
	
	private ArrayList DownItems;
	
	
	//构造函数
	public M_OnlineReward():base() {
	}
	
	public virtual void Start() {
		this.AddEventListeners();
	}
	
	public virtual void AddEventListeners() {
		NotificationCenter.DefaultCenter().PostNotification(this,"CreatePerfabDone");
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxOnlineRewardShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxOnlineRewardInfo");
		Viewer.HashMap["Close"].Button.AddObserver(this,"on_release");
		TopItems = new ArrayList();
		DownItems = new ArrayList();
	}
	
	public virtual void on_HxOnlineRewardInfo(Notification e) {
		M_OnlineReward parentObj = this;
		System.Object actionName = Reflect.field(e.data,"EventThingsName");
		if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(actionName, "Init") ) {
			// Items from an earlier Init are destroyed before either list is rebuilt.
			parentObj.CleanItem();
			System.Object eventParam = Reflect.field(e.data,"EventParam");
			Transform topTimeText = (Transform)Viewer.HashMap["TopInfoText"].GameObj.transform;
			// OnlineDays is turned into text by concatenating an empty string, which also works
			// when the field is numeric.
			this.set_gameobject_text_contents(topTimeText,Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(eventParam,"OnlineDays"),string.Empty));
			
			System.Object FirstOnlineGift = Reflect.field(eventParam,"FirstOnlineGift");
			System.Object OnlineGift = Reflect.field(eventParam,"OnlineGift");
			parentObj.setTopContent(OnlineGift);
			parentObj.setBottomContent(FirstOnlineGift);
		}
		else {
			if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(actionName, "refreshTime") ) {
				Transform bottomTimeText = (Transform)Viewer.HashMap["BottomTimeText"].GameObj.transform;
				// The countdown text is written only when EventParam converts to true under Boo
				// rules, so a null value keeps the old text.
				if ( Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(e.data,"EventParam")) ) {
					this.set_gameobject_text_contents(bottomTimeText,Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(e.data,"EventParam"),string.Empty));
				}
			}
		}
	}
	
	//连续在线奖励关闭按钮
	public virtual void on_release(Notification e) {
		// Acts only when the released object is the Close entry's GameObject.
		if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["Close"].GameObj) ) {
			haxe.lang.DynamicObject data = new haxe.lang.DynamicObject();
			Reflect.setField(data,"EventType","click");
			Reflect.setField(data,"EventNode","OnlineReward");
			Reflect.setField(data,"EventFrom","UIOnlineReward");
			Reflect.setField(data,"EventThingsName","Hide");
			Reflect.setField(data,"EventParam",null);
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",data);
		}
	}
	
	//上排当前在线奖励
	public virtual void setTopContent(object IteamArr) {
		//重置位置
		Slip DragSlip = (Slip)((Slip)Viewer.HashMap["TopDragObj"].GameObj.GetComponent("Slip"));
		// The slip returns to its start page before rows are added. Row i is created at TopStart's
		// world x and at y + 0.3227421 * i, with z 20, then parented under the drag object.
		DragSlip.reset_page_pos();
		
		System.Object _tmpList = IteamArr;
		if ( !(IteamArr is System.Array) ) {
			_tmpList = (System.Array)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpList, typeof(System.Array)));
		}
		int _len = HxArray.getLength((((System.Array)(System.Array)(_tmpList))));
		for ( int i = 0; i < _len; i ++ ) {
			Vector3 InitPos = default(Vector3);
			InitPos.x = Viewer.HashMap["TopStart"].GameObj.transform.position.x;
			InitPos.y = (float)(Viewer.HashMap["TopStart"].GameObj.transform.position.y + 0.3227421f * i);
			InitPos.z = (float)20;
			Transform boxItem = (Transform)((Transform)UnityEngine.Object.Instantiate(Viewer.rewardItem,InitPos,Quaternion.identity) as Transform);
			boxItem.parent = Viewer.HashMap["TopDragObj"].GameObj.transform;
			((UnityEngine.Object)(((UnityEngine.Component)(boxItem)).gameObject)).name = Boo.Lang.Runtime.RuntimeServices.op_Addition("OnlineRewardItemTop",i);
			// A fresh controller is recorded in TopItems before Build, so the next Init can
			// destroy it.
			this.C_OnlineRewardItem = new C_OnlineRewardItem();
			TopItems.Add(this.C_OnlineRewardItem);
			System.Object _tmpVOList = IteamArr;
			if ( !(IteamArr is System.Array) ) {
				_tmpVOList = (System.Array)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpVOList, typeof(System.Array)));
			}
			System.Object _tmpMessage = HxArray.getChildByIndex((((System.Array)(System.Array)(_tmpVOList))),i);
			if ( !(_tmpMessage is haxe.lang.DynamicObject) ) {
				_tmpMessage = (haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpMessage, typeof(haxe.lang.DynamicObject)));
			}
			// Build receives the messenger, the row GameObject, this panel's transform, the row's
			// data and its index.
			this.C_OnlineRewardItem.Build(Msger,((UnityEngine.Component)(boxItem)).gameObject,transform,((haxe.lang.DynamicObject)(haxe.lang.DynamicObject)(_tmpMessage)),i);
		}
		NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","OnlineReward_Item_Show_Area");
		// The scroll end edge equals the total row height. With 3 rows it is 0.3227421 * 3 ≈
		// 0.968, and an empty list gives 0.
		Vector3 end_pos = new Vector3((float)0,(float)(0.3227421f * _len),(float)0);
		DragSlip.set_end_edge_pos_dis(end_pos);
	}
	
	//下排
	public virtual void setBottomContent(object IteamArr) {
		//重置位置
		Slip DragSlip = (Slip)((Slip)Viewer.HashMap["ButtomDragObj"].GameObj.GetComponent("Slip"));
		// Mirrors setTopContent for the bottom list, using ButtomDragObj, DownStart and DownItems
		// with the same row step of 0.3227421.
		DragSlip.reset_page_pos();
		
		System.Object _tmpList = IteamArr;
		if ( !(IteamArr is System.Array) ) {
			_tmpList = (System.Array)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpList, typeof(System.Array)));
		}
		int _len = HxArray.getLength((((System.Array)(System.Array)(_tmpList))));
		for ( int i = 0; i < _len; i ++ ) {
			Vector3 InitPos = default(Vector3);
			InitPos.x = Viewer.HashMap["DownStart"].GameObj.transform.position.x;
			InitPos.y = (float)(Viewer.HashMap["DownStart"].GameObj.transform.position.y + 0.3227421f * i);
			InitPos.z = (float)20;
			Transform boxItem = (Transform)((Transform)UnityEngine.Object.Instantiate(Viewer.rewardItem,InitPos,Quaternion.identity) as Transform);
			boxItem.parent = Viewer.HashMap["ButtomDragObj"].GameObj.transform;
			((UnityEngine.Object)(((UnityEngine.Component)(boxItem)).gameObject)).name = Boo.Lang.Runtime.RuntimeServices.op_Addition("OnlineRewardItemDown",i);
			this.C_OnlineRewardItem = new C_OnlineRewardItem();
			DownItems.Add(this.C_OnlineRewardItem);
			System.Object _tmpVOList = IteamArr;
			if ( !(IteamArr is System.Array) ) {
				_tmpVOList = (System.Array)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpVOList, typeof(System.Array)));
			}
			System.Object _tmpMessage = HxArray.getChildByIndex((((System.Array)(System.Array)(_tmpVOList))),i);
			if ( !(_tmpMessage is haxe.lang.DynamicObject) ) {
				_tmpMessage = (haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(_tmpMessage, typeof(haxe.lang.DynamicObject)));
			}
			this.C_OnlineRewardItem.Build(Msger,((UnityEngine.Component)(boxItem)).gameObject,transform,((haxe.lang.DynamicObject)(haxe.lang.DynamicObject)(_tmpMessage)),i);
		}
		NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","OnlineReward_Item_Show_Area");
		Vector3 end_pos = new Vector3((float)0,(float)(0.3227421f * _len),(float)0);
		DragSlip.set_end_edge_pos_dis(end_pos);
	}
	
	/// <summary>
	/// Expects obj to carry a TextMesh. Without one, GetComponent yields null and the text
	/// assignment fails.
	/// </summary>
	public virtual void set_gameobject_text_contents(Transform obj,string text_s) {
		TextMesh textMesh = (TextMesh)null;
		textMesh = (TextMesh)((TextMesh)((Component)obj).GetComponent(typeof(TextMesh)));
		textMesh.text = (string)(text_s);
	}
	
	//设置显示或隐藏
	public virtual void set_gameobject_show_hide(Transform obj,bool flag_s) {
		// Showing moves the local y to 0 and hiding moves it to -20. x and z are kept.
		if ( flag_s ) {
			int showNum = default(int);
			showNum = (int)0;
			Vector3 show_Pos = default(Vector3);
			show_Pos = ((Component)obj).transform.localPosition;
			show_Pos.y = (float)((float)(showNum));
			((Component)obj).transform.localPosition = show_Pos;
		}
		else {
			int hideNum = default(int);
			hideNum = (int)-20;
			Vector3 hide_pos = default(Vector3);
			hide_pos = ((Component)obj).transform.localPosition;
			hide_pos.y = (float)((float)(hideNum));
			((Component)obj).transform.localPosition = hide_pos;
		}
	}
	
	/// <summary>
	/// Show sets the click layer to 1, Hide sets it to 0 and posts On_Destory_Control with
	/// "c_OnlineReward", and any other name does nothing.
	/// </summary>
	public virtual void on_HxOnlineRewardShowClose(Notification e) {
		System.Object actionName = Reflect.field(e.data,"EventThingsName");
		if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(actionName, "Show") ) {
			ClickLayer.NowClickLayer = (int)1;
		}
		else {
			if ( Boo.Lang.Runtime.RuntimeServices.EqualityOperator(actionName, "Hide") ) {
				ClickLayer.NowClickLayer = (int)0;
				NotificationCenter.DefaultCenter().PostNotification(this,"On_Destory_Control","c_OnlineReward");
			}
		}
	}
	
	//清理已创建的按扭
	private void CleanItem() {
		// Calls Destroy on every controller recorded in both lists, top first.
		for ( int i = 0; i < TopItems.Count; i ++ ) {
			C_OnlineRewardItem _item = TopItems[i] as C_OnlineRewardItem;
			_item.Destroy();
		}
		for ( int j = 0; j < DownItems.Count; j ++ ) {
			C_OnlineRewardItem _item = DownItems[j] as C_OnlineRewardItem;
			_item.Destroy();
		}
	}
	
	
}
