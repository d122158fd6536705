/*
 * Drives a panel of four stat tracks, each with a level, a current/maximum experience text and a
 * progress bar, and relays its button presses to the main controller. Awake subscribes to global
 * notifications, and on_HxDanSoul_Init fills the tracks. on_HxDanSoulShowClose saves the click
 * layer on Show and restores it on Hide. on_HxDanSoulShowTip builds a tip container that reports
 * back through Msger, and onDestroyChildObj tears that container down. Start hooks six buttons to
 * on_release, which maps each one to a main_on_event message, and then posts CreatePerfabDone.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_DanSoul : MonoBehaviour
{
	/// <summary>
	/// Elements are looked up by name in HashMap, either as a Button or as a GameObj.
	/// </summary>
	public ViewBase Viewer;

	/// <summary>
	/// Channel shared with the tip container; it carries onDestroyChildObj back to this panel.
	/// </summary>
	public NotificationCenter Msger;

	private TinyUI tinyUI;

	/// <summary>
	/// Prefix placed before each of the four level values.
	/// </summary>
	private string DANHUNDENGJI;

	/// <summary>
	/// Full scale passed to every SetProgress call.
	/// </summary>
	private float TOTALSCALEX;

	private float BARWIDTH;

	private bool isInited;

	/// <summary>
	/// Holds only the most recently built tip container; onDestroyChildObj destroys that one.
	/// </summary>
	private C_DanSoulDesContainer gameDesControl;

	/// <summary>
	/// Click layer saved on Show and restored on Hide; if Hide arrives without a prior Show, it is
	/// still 0.
	/// </summary>
	private int lastLayer;

	public M_DanSoul()
	{
		tinyUI = TinyUI.Instance();
		DANHUNDENGJI = "魔力等级: ";
		TOTALSCALEX = 2.13489f;
		BARWIDTH = 287;
	}

	/// <summary>
	/// Subscribing in Awake puts the handlers in place before Start runs and announces
	/// CreatePerfabDone.
	/// </summary>
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxDanSoul_Init");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxDanSoulShowTip");
		NotificationCenter.DefaultCenter().AddObserver(this, "M_GameDesContainer_Colse");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxDanSoulShowClose");
	}

	public virtual void Start()
	{
		Viewer.HashMap["attackViewBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["defenceViewBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["healthViewBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["speedViewBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["strengthMoliBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["closeBtn"].Button.AddObserver(this, "on_release");
		// Close requests from the tip container arrive on Msger, not on the default center.
		Msger.AddObserver(this, "onDestroyChildObj");
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
	}

	public virtual void on_HxDanSoulShowClose(Notification e)
	{
		object eventThingsName;
		eventThingsName = Reflect.field(e.data, "EventThingsName");
		// Show raises the click layer to 2 after saving the current one. Hide restores the saved
		// layer and asks for the c_dansoul control to be destroyed.
		if (RuntimeServices.EqualityOperator(eventThingsName, "Show"))
		{
			lastLayer = ClickLayer.NowClickLayer;
			ClickLayer.NowClickLayer = 2;
		}
		else if (RuntimeServices.EqualityOperator(eventThingsName, "Hide"))
		{
			ClickLayer.NowClickLayer = lastLayer;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_dansoul");
		}
	}

	public virtual void on_HxDanSoul_Init(Notification e)
	{
		// Only Init events fill the panel; all other events on this name are ignored.
		if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			return;
		}
		object eventParam;
		eventParam = Reflect.field(e.data, "EventParam");
		if (!(eventParam is DynamicObject))
		{
			eventParam = Boo.Lang.Runtime.RuntimeServices.Coerce(eventParam, typeof(DynamicObject));
		}
		DynamicObject dynamicObject;
		dynamicObject = (DynamicObject)eventParam;
		string attackLevelText;
		// Each track reads Lv, CurExp and MaxExp fields under its prefix: Att, Def, Qixue or Spd.
		// For example, AttCurExp 30 and AttMaxExp 120 give the text 30 / 120 and a bar set with
		// maximum 120 and current 30.
		attackLevelText = DANHUNDENGJI + Reflect.field(dynamicObject, "AttLv");
		int attackCurExp;
		attackCurExp = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "AttCurExp"));
		int attackMaxExp;
		attackMaxExp = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "AttMaxExp"));
		string attackExpText;
		attackExpText = attackCurExp + " / " + attackMaxExp;
		tinyUI.SetObjText(Viewer.HashMap["attackLevel"].GameObj, attackLevelText);
		tinyUI.SetObjText(Viewer.HashMap["attackNum"].GameObj, attackExpText);
		tinyUI.SetProgress(Viewer.HashMap["attackBar"].GameObj, attackMaxExp, attackCurExp, TOTALSCALEX);
		string defenceLevelText;
		defenceLevelText = DANHUNDENGJI + Reflect.field(dynamicObject, "DefLv");
		int defenceCurExp;
		defenceCurExp = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "DefCurExp"));
		int defenceMaxExp;
		defenceMaxExp = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "DefMaxExp"));
		string defenceExpText;
		defenceExpText = defenceCurExp + " / " + defenceMaxExp;
		tinyUI.SetObjText(Viewer.HashMap["defenceLevel"].GameObj, defenceLevelText);
		tinyUI.SetObjText(Viewer.HashMap["defenceNum"].GameObj, defenceExpText);
		tinyUI.SetProgress(Viewer.HashMap["defenceBar"].GameObj, defenceMaxExp, defenceCurExp, TOTALSCALEX);
		string healthLevelText;
		healthLevelText = DANHUNDENGJI + Reflect.field(dynamicObject, "QixueLv");
		int healthCurExp;
		healthCurExp = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "QixueCurExp"));
		int healthMaxExp;
		healthMaxExp = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "QixueMaxExp"));
		string healthExpText;
		healthExpText = healthCurExp + " / " + healthMaxExp;
		tinyUI.SetObjText(Viewer.HashMap["healthLevel"].GameObj, healthLevelText);
		tinyUI.SetObjText(Viewer.HashMap["healthNum"].GameObj, healthExpText);
		tinyUI.SetProgress(Viewer.HashMap["healthBar"].GameObj, healthMaxExp, healthCurExp, TOTALSCALEX);
		string speedLevelText;
		speedLevelText = DANHUNDENGJI + Reflect.field(dynamicObject, "SpdLv");
		int speedCurExp;
		speedCurExp = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "SpdCurExp"));
		int speedMaxExp;
		speedMaxExp = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "SpdMaxExp"));
		string speedExpText;
		speedExpText = speedCurExp + " / " + speedMaxExp;
		tinyUI.SetObjText(Viewer.HashMap["speedLevel"].GameObj, speedLevelText);
		tinyUI.SetObjText(Viewer.HashMap["speedNum"].GameObj, speedExpText);
		tinyUI.SetProgress(Viewer.HashMap["speedBar"].GameObj, speedMaxExp, speedCurExp, TOTALSCALEX);
	}

	/// <summary>
	/// The four view buttons post View with a track number (health 1, attack 2, defence 3, speed 4)
	/// and set the click layer to 3. strengthMoliBtn hides this panel through an asynchronous post
	/// run as a coroutine, then shows the Menu UIMenuLoyalty panel. closeBtn posts Hide.
	/// </summary>
	public virtual void on_release(Notification e)
	{
		object data;
		data = e.data;
		DynamicObject clickEvent;
		clickEvent = new DynamicObject();
		Reflect.setField(clickEvent, "EventType", "click");
		if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["attackViewBtn"].GameObj))
		{
			Reflect.setField(clickEvent, "EventNode", "DanSoul");
			Reflect.setField(clickEvent, "EventFrom", "UIDanSoul");
			Reflect.setField(clickEvent, "EventParam", 2);
			Reflect.setField(clickEvent, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", clickEvent);
			ClickLayer.NowClickLayer = 3;
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["defenceViewBtn"].GameObj))
		{
			Reflect.setField(clickEvent, "EventNode", "DanSoul");
			Reflect.setField(clickEvent, "EventFrom", "UIDanSoul");
			Reflect.setField(clickEvent, "EventParam", 3);
			Reflect.setField(clickEvent, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", clickEvent);
			ClickLayer.NowClickLayer = 3;
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["healthViewBtn"].GameObj))
		{
			Reflect.setField(clickEvent, "EventNode", "DanSoul");
			Reflect.setField(clickEvent, "EventFrom", "UIDanSoul");
			Reflect.setField(clickEvent, "EventParam", 1);
			Reflect.setField(clickEvent, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", clickEvent);
			ClickLayer.NowClickLayer = 3;
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["speedViewBtn"].GameObj))
		{
			Reflect.setField(clickEvent, "EventNode", "DanSoul");
			Reflect.setField(clickEvent, "EventFrom", "UIDanSoul");
			Reflect.setField(clickEvent, "EventParam", 4);
			Reflect.setField(clickEvent, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", clickEvent);
			ClickLayer.NowClickLayer = 3;
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["strengthMoliBtn"].GameObj))
		{
			DynamicObject hideEvent;
			hideEvent = new DynamicObject();
			Reflect.setField(hideEvent, "EventType", "click");
			Reflect.setField(hideEvent, "EventNode", "DanSoul");
			Reflect.setField(hideEvent, "EventFrom", "UIDanSoul");
			Reflect.setField(hideEvent, "EventThingsName", "Hide");
			Reflect.setField(hideEvent, "EventParam", null);
			this.StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", hideEvent));
			Reflect.setField(clickEvent, "EventNode", "Menu");
			Reflect.setField(clickEvent, "EventFrom", "UIMenuLoyalty");
			Reflect.setField(clickEvent, "EventThingsName", "Show");
			Reflect.setField(clickEvent, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", clickEvent);
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["closeBtn"].GameObj))
		{
			Reflect.setField(clickEvent, "EventNode", "DanSoul");
			Reflect.setField(clickEvent, "EventFrom", "UIDanSoul");
			Reflect.setField(clickEvent, "EventThingsName", "Hide");
			Reflect.setField(clickEvent, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", clickEvent);
		}
	}

	/// <summary>
	/// Only ShowTips events build a tip. Each one creates a new container that is given Msger and
	/// the event's EventParam.
	/// </summary>
	public virtual void on_HxDanSoulShowTip(Notification e)
	{
		object data;
		data = e.data;
		if (!RuntimeServices.EqualityOperator(Reflect.field(data, "EventThingsName"), "ShowTips"))
		{
			return;
		}
		object obj;
		obj = Reflect.field(data, "EventParam");
		gameDesControl = new C_DanSoulDesContainer();
		gameDesControl.Build(Msger, obj);
	}

	/// <summary>
	/// Destroys the current tip container and sets the click layer back to 2, the layer this panel
	/// takes on Show.
	/// </summary>
	public virtual void onDestroyChildObj(Notification e)
	{
		((ControlBase)gameDesControl).Destroy();
		ClickLayer.NowClickLayer = 2;
	}
}
