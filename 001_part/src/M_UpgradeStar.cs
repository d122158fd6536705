/*
 * Controls the hero star-upgrade panel: it listens on the default notification center for
 * on_UpgradeStar_info messages, updates, hides or removes the panel from them, and turns panel
 * clicks into main_on_event messages. The message's EventThingsName selects the case: StarUpInit
 * fills the view, StarUpSuccess builds the success panel through C_UpgradeSucceed, StarUpHide
 * hides or destroys. curHeroId and isChecked carry state from earlier messages and clicks into the
 * upgrade request. Destroy restores the click layer saved in LastLayer before removing the view
 * and this object.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_UpgradeStar : MonoBehaviour {
	
	public ViewBase Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Hero id from the latest StarUpInit message, sent back with each upgrade click.
	/// </summary>
	public string curHeroId;
	/// <summary>
	/// Click layer restored when this panel closes, also passed on to the success panel.
	/// </summary>
	public int LastLayer;
	/// <summary>
	/// Tick-box state, flipped by selectBoxBtn and sent as useGold.
	/// </summary>
	private bool isChecked;
	private TinyUI tinyUI;
	
	public M_UpgradeStar()
	{
		tinyUI = TinyUI.Instance();
	}
	
	public virtual void Start()
	{
		// Buttons are looked up by name in the view's HashMap, so these keys must exist there.
		Viewer.HashMap["CloseBtn"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["selectBoxBtn"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["upgradeBtn"].Button.AddObserver(this,"on_release");
		Msger.AddObserver(this,"on_UpgradeStar_Suceeed_Close");
		NotificationCenter.DefaultCenter().AddObserver(this,"on_UpgradeStar_info");
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxUpgradeStarShowClose");
	}
	
	
	private  void  on_UpgradeStar_info (Notification  e){
		object param = Reflect.field(e.data, "EventParam");
		object eventThingsNameValue = Reflect.field(e.data, "EventThingsName");
		string eventThingsName = (( eventThingsNameValue is string )?((string) eventThingsNameValue ):( (string) global::Boo.Lang.Runtime.RuntimeServices.Coerce(eventThingsNameValue, typeof(string))) );
		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "StarUpInit")){
			M_UpgradeStar self = this;
			//初始化相应人物界面
			object userId = Reflect.field(param, "UserId");
			self.curHeroId = (userId is string) ? ((string) userId) : ((string) global::Boo.Lang.Runtime.RuntimeServices.Coerce(userId, typeof(string)));
			string curNum = Std.@string(Reflect.field(param, "CurNum"));
			string maxNum = Std.@string(Reflect.field(param, "MaxNum"));
			string diaText = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition(curNum, "/"), maxNum);
			tinyUI.SetObjText(Viewer.HashMap["diaNum"].GameObj, diaText);
			//星星类型头像信息
			object headBmp = Reflect.field(param, "HeadBmp");
			global::haxe.lang.DynamicObject headBmpData = (( headBmp is global::haxe.lang.DynamicObject )?((global::haxe.lang.DynamicObject) headBmp ):( (global::haxe.lang.DynamicObject) global::Boo.Lang.Runtime.RuntimeServices.Coerce(headBmp, typeof(global::haxe.lang.DynamicObject))) );
			tinyUI.SetObjMesh(Viewer.HashMap["drugPic"].GameObj, headBmpData);
			//如果金币消耗大于0，刷新
			int gold = (( (int)(global::Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(param, "Gold"))) ));
			// A positive Gold shows the buy row with its price, for example 50 gives （50钻石）; zero
			// or less hides the row.
			if (gold > 0){
				Viewer.HashMap["buyStar"].GameObj.SetActive(true);
				string goldText = global::Boo.Lang.Runtime.RuntimeServices.op_Addition(global::Boo.Lang.Runtime.RuntimeServices.op_Addition("（", Std.@string(gold)), "钻石）");
				tinyUI.SetObjText(Viewer.HashMap["starPrice"].GameObj, goldText);
			}
			else Viewer.HashMap["buyStar"].GameObj.SetActive(false);
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "StarUpSuccess")){
			C_UpgradeSucceed succeed = new C_UpgradeSucceed();
			// The success panel gets this panel's Msger and LastLayer and the message parameter as
			// a DynamicObject, coerced when needed.
			succeed.Build(Msger,LastLayer, param is haxe.lang.DynamicObject ? (haxe.lang.DynamicObject)param : (haxe.lang.DynamicObject)global::Boo.Lang.Runtime.RuntimeServices.Coerce(param, typeof(haxe.lang.DynamicObject)));
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "StarUpHide")){
			// A truthy parameter only hides the view and keeps this controller for later messages;
			// otherwise both view and controller are destroyed.
			if (global::Boo.Lang.Runtime.RuntimeServices.ToBool(param))
			((Component) Viewer).gameObject.SetActive(false);
			else Destroy();
		}
	}

	
	
	
	private  void  on_UpgradeStar_Suceeed_Close (Notification  e){
		Destroy();
	}
	
	
	private  void  on_release (Notification  e){
		bool flag =  true ;
		M_UpgradeStar self = this;
		object go = e.data;
		if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,Viewer.HashMap["CloseBtn"].GameObj) ){
			// Closing hides nothing itself: it sends StarUpHide with a null parameter and, when
			// M_GatherInfoExplain.haveStar equals true, reports a panel close to the guide.
			self.sendData("StarUpHide", ((object) null));
			//主线任务提示
			if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(M_GatherInfoExplain.haveStar, flag))
			HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CLOSE_PANEL, HxGuideCondition.PARAMS_BACK);}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,Viewer.HashMap["selectBoxBtn"].GameObj) ){
			GameObject tick = Viewer.HashMap["tick"].GameObj;
			// The tick renderer and isChecked flip together, so the visible tick matches the
			// useGold value sent on upgrade.
			if (isChecked){
				((Renderer) tick.renderer).enabled =  false ;
				isChecked =  false ;
			}
			else{
				((Renderer) tick.renderer).enabled =  true ;
				isChecked =  true ;
			}
		}
		else if (global::Boo.Lang.Runtime.RuntimeServices.EqualityOperator(go,Viewer.HashMap["upgradeBtn"].GameObj) ){
			DynamicObject newData = new DynamicObject();
			Reflect.setField(newData, "useGold", isChecked);
			Reflect.setField(newData, "heroId", curHeroId);
			self.sendData("StarUpClick", newData);
		}
	}
	
	
	/// <summary>
	/// Wraps the name and parameter in the click-event envelope for node HeroStarUp and posts it
	/// synchronously on the default center.
	/// </summary>
	private  void  sendData (string  EventThingsName,object  EventParam){
		DynamicObject eventMsg = new DynamicObject();
		Reflect.setField(eventMsg, "EventType", "click");
		Reflect.setField(eventMsg, "EventNode", "HeroStarUp");
		Reflect.setField(eventMsg, "EventFrom", "UIStarUp" );
		Reflect.setField(eventMsg, "EventThingsName", EventThingsName);
		Reflect.setField(eventMsg, "EventParam", EventParam);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event", eventMsg);
	}
	
	
	/// <summary>
	/// Inside this class a call to Destroy() with no arguments resolves to this method, so the
	/// engine's Destroy is called with its full name here.
	/// </summary>
	public virtual void Destroy (){
		ClickLayer.NowClickLayer =  LastLayer ;
		UnityEngine.Object.Destroy(((Component) Viewer).gameObject);
		UnityEngine.Object.Destroy(((Component) this).gameObject);
	}

	
	
}
