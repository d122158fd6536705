/*
 * Drives a panel with find-once and find-ten buttons plus a confirm tip that has a toggle hook.
 * Button releases become "click" events posted as "main_on_event". Replies come back as
 * on_HxMoneyTreeInfo, on_HxMoneyTreeShowClose and on_HxSystemTipShowClose notifications on the
 * default center. The tip is shown and hidden by moving systemTips along z and switching
 * ClickLayer.NowClickLayer between 2 and 1. flag, set when Sure is pressed, carries the hook's
 * state to the next SystemTipShow. init registers every observer before posting
 * "CreatePerfabDone", so this object is already listening for replies when that notice goes out.
 */
using UnityEngine;

public class M_MineofDeepsea : MonoBehaviour
{
	public V_MineofDeepsea Viewer;
	public NotificationCenter Msger;
	private GameObject showTipsRewardsText;
	private GameObject todayCanFindText;
	private GameObject systemTipsText;
	private GameObject systemTips;
	private C_ShowEffect showeffectControl;
	/// <summary>
	/// True when the hook was active at the last Sure press; it makes the next SystemTipShow
	/// confirm at once instead of showing the tip.
	/// </summary>
	private bool flag;
	public virtual void  Start (){
		this.init ();
	}
	
	private void  init (){
		this.showTipsRewardsText = this.Viewer.ShowTipsRewardsText;
		this.todayCanFindText = this.Viewer.TodayCanFindText;
		this.systemTipsText = this.Viewer.SystemTipsText;
		this.systemTips = this.Viewer.SystemTips;
		// The hook starts off, so a Sure press before any hook toggle leaves flag false.
		this.Viewer.SystemTipsHook.active = false;
		this.Viewer.FindOne.AddObserver (this, "on_release");
		this.Viewer.FindTen.AddObserver (this, "on_release");
		this.Viewer.SystemTipsSureBtn.AddObserver (this, "on_release");
		this.Viewer.SystemTipsCancelBtn.AddObserver (this, "on_release");
		this.Viewer.MoneyTreeSystemTiphookbg.AddObserver (this, "on_release");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxMoneyTreeInfo");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxMoneyTreeShowClose");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxSystemTipShowClose");
		//发送通知
		NotificationCenter.DefaultCenter ().PostNotification (this, "CreatePerfabDone");
	}
	
	public virtual void  on_HxMoneyTreeInfo (Notification e){
		object EventThingsName = Reflect.field (e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (EventThingsName, "Init")) {
			// "Init" writes the count into the TextMesh and the contents through ColorTextMain;
			// both values are turned into text by concatenation with string.Empty.
			object EventParam = Reflect.field (e.data, "EventParam");
			(((TextMesh)((GameObject)this.todayCanFindText).GetComponent (typeof(TextMesh)))).text = Boo.Lang.Runtime.RuntimeServices.op_Addition (Reflect.field (EventParam, "Num"), string.Empty);
			
			(((ColorTextMain)((GameObject)this.showTipsRewardsText).GetComponent (typeof(ColorTextMain)))).change_text (Boo.Lang.Runtime.RuntimeServices.op_Addition (Reflect.field (EventParam, "Contents"), string.Empty));
		} else {
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (EventThingsName, "HangSuccess")) {
				// The effect is built under the viewer's parent and TimerDown(2) is started on it;
				// a later Hide destroys the most recent one if it was created.
				this.showeffectControl = new C_ShowEffect ();
				this.showeffectControl.Build (null, this.Viewer.MoneyTreeEffect, Viewer.transform.parent);
				this.showeffectControl.TimerDown (2);
			}
		}
	}
	
	public virtual void  on_HxMoneyTreeShowClose (Notification e){
		object EventThingsName = Reflect.field (e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (EventThingsName, "Show")) {
			ClickLayer.NowClickLayer = (int)(1);
		} else {
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (EventThingsName, "Hide")) {
				// Guarded because Hide can arrive when no HangSuccess has created an effect.
				if (this.showeffectControl != null) {
					((ControlBase)this.showeffectControl).Destroy ();
				}
				NotificationCenter.DefaultCenter ().PostNotification (this, "On_Destory_Control", null);
			}
		}
	}
	
	public virtual void  on_HxSystemTipShowClose (Notification e){
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (Reflect.field (e.data, "EventThingsName"), "SystemTipShow")) {
			// With flag set, the tip is not shown: a "Sure" click from "UISystemTip" is posted
			// straight away with no parameter.
			if (this.flag) {
				object data = new haxe.lang.DynamicObject();
				Reflect.setField (data, "EventType", "click");
				Reflect.setField (data, "EventNode", "MoneyTree");
				Reflect.setField (data, "EventFrom", "UISystemTip");
				Reflect.setField (data, "EventParam", null);
				Reflect.setField (data, "EventThingsName", "Sure");
				NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", data);
			} else {
				object EventParam = Reflect.field (e.data, "EventParam");
				this.set_gameobject_show_hide (true);
				(((ColorTextMain)((GameObject)this.systemTipsText).GetComponent (typeof(ColorTextMain)))).change_text (Boo.Lang.Runtime.RuntimeServices.op_Addition (Reflect.field (EventParam, "TipString"), string.Empty));
			}
		} else {
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (Reflect.field (e.data, "EventThingsName"), "Hide")) {
				// Same z position and click layer as set_gameobject_show_hide(false).
				int _tmp=-20;
				int tmpPos=_tmp;
				Vector3 _tmp1=this.systemTips.transform.localPosition;
				Vector3 tempPos=_tmp1;
				tempPos.z = tmpPos;
				this.systemTips.transform.localPosition = tempPos;
				ClickLayer.NowClickLayer = (int)(1);
			}
		}
	}
	
	private void  on_release (Notification e){
		object data = new haxe.lang.DynamicObject();
		Reflect.setField (data, "EventType", "click");
		Reflect.setField (data, "EventNode", "MoneyTree");
		Reflect.setField (data, "EventFrom", "UIMoneyTree");
		Reflect.setField (data, "EventParam", null);
		// Each known button name selects an action; the two tip buttons also switch EventFrom to
		// "UISystemTip".
		string name = ((GameObject)(e.data)).name;
		if (name == "find_10times") {
			Reflect.setField (data, "EventThingsName", "HandMoneyTen");
		} else {
			if (name == "find_1time") {
				Reflect.setField (data, "EventThingsName", "HandMoney");
			} else {
				if (name == "MoneyTree_System_Tip_sure") {
					Reflect.setField (data, "EventFrom", "UISystemTip");
					Reflect.setField (data, "EventThingsName", "Sure");
					// Records the hook state at the moment of confirming, which
					// on_HxSystemTipShowClose reads on the next SystemTipShow.
					if (this.Viewer.SystemTipsHook.active) {
						this.flag = true;
					} else {
						this.flag = false;
					}
				} else {
					if (name == "MoneyTree_System_Tip_cannel") {
						Reflect.setField (data, "EventFrom", "UISystemTip");
						Reflect.setField (data, "EventThingsName", "Hide");
					}
				}
			}
		}
		// Posted for every release, before the hook toggle below runs.
		NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", data);
		string name2 = ((GameObject)(e.data)).name;
		// Each release on the hook background flips SystemTipsHook between active and inactive.
		if (name2 == "MoneyTree_System_Tip_hook_bg") {
			if (this.Viewer.SystemTipsHook.active) {
				this.Viewer.SystemTipsHook.active = false;
			} else {
				this.Viewer.SystemTipsHook.active = true;
			}
		}
	}
	
	public virtual void  set_gameobject_show_hide (bool f){
		// Showing raises the click layer to 2 and brings the tip forward to z 5. Hiding restores
		// layer 1 and z -20.
		if (f) {
			ClickLayer.NowClickLayer = (int)(2);
			int _tmp=5;
			int tmpPos=_tmp;
			Vector3 _tmp1=this.systemTips.transform.localPosition;
			Vector3 tempPos=_tmp1;
			tempPos.z = tmpPos;
			this.systemTips.transform.localPosition = tempPos;
		} else {
			ClickLayer.NowClickLayer = (int)(1);
			int _tmp=-20;
			int tmpPos=_tmp;
			Vector3 _tmp1=this.systemTips.transform.localPosition;
			Vector3 tempPos=_tmp1;
			tempPos.z = tmpPos;
			this.systemTips.transform.localPosition = tempPos;
		}
	}
}
