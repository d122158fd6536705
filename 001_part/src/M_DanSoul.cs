using System;
using Boo.Lang.Runtime;
using UnityEngine;
using haxe.lang;

/// <summary>
/// Controller for the attribute screen: shows level, experience and a progress bar for four
/// attributes and opens a tip pop-up for each.
/// </summary>
[Serializable]
public class M_DanSoul : MonoBehaviour
{
	public ViewBase Viewer;

	public NotificationCenter Msger;

	private TinyUI tinyUI;

	private string DANHUNDENGJI;

	private float TOTALSCALEX;

	private float BARWIDTH;

	private bool isInited;

	private C_DanSoulDesContainer gameDesControl;

	private int lastLayer;

	public M_DanSoul()
	{
		tinyUI = TinyUI.Instance();
		DANHUNDENGJI = "魔力等级: ";
		// TOTALSCALEX is handed to SetProgress as the full-bar scale for every one of the four
		// bars.
		TOTALSCALEX = 2.13489f;
		BARWIDTH = 287;
	}

	/// <summary>
	/// Registered in Awake rather than Start so the init and tip notifications are not missed if
	/// they are posted right after the prefab is created.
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
		Msger.AddObserver(this, "onDestroyChildObj");
		// Announces that the prefab is ready; senders can post the init data only after this.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
	}

	public virtual void on_HxDanSoulShowClose(Notification e)
	{
		object eventThingsName;
		eventThingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(eventThingsName, "Show"))
		{
			// Remembers the click layer in use before the screen opens so Hide can restore it; a
			// Hide without a prior Show restores the default 0.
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
		if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			return;
		}
		object obj;
		obj = Reflect.field(e.data, "EventParam");
		if (!(obj is DynamicObject))
		{
			obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(DynamicObject));
		}
		DynamicObject dynamicObject;
		dynamicObject = (DynamicObject)obj;
		string text;
		// The four blocks repeat the same layout per attribute; the fields use the Att, Def, Qixue
		// and Spd prefixes.
		text = (string)(DANHUNDENGJI + Reflect.field(dynamicObject, "AttLv"));
		int num;
		num = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "AttCurExp"));
		int num2;
		num2 = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "AttMaxExp"));
		string obj2;
		obj2 = (string)(num + " / " + num2);
		tinyUI.SetObjText(Viewer.HashMap["attackLevel"].GameObj, text);
		tinyUI.SetObjText(Viewer.HashMap["attackNum"].GameObj, obj2);
		// Passes max before current; a max of 0 reaches SetProgress unchecked.
		tinyUI.SetProgress(Viewer.HashMap["attackBar"].GameObj, num2, num, TOTALSCALEX);
		string text2;
		text2 = (string)(DANHUNDENGJI + Reflect.field(dynamicObject, "DefLv"));
		int num3;
		num3 = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "DefCurExp"));
		int num4;
		num4 = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "DefMaxExp"));
		string obj3;
		obj3 = (string)(num3 + " / " + num4);
		tinyUI.SetObjText(Viewer.HashMap["defenceLevel"].GameObj, text2);
		tinyUI.SetObjText(Viewer.HashMap["defenceNum"].GameObj, obj3);
		tinyUI.SetProgress(Viewer.HashMap["defenceBar"].GameObj, num4, num3, TOTALSCALEX);
		string text3;
		text3 = (string)(DANHUNDENGJI + Reflect.field(dynamicObject, "QixueLv"));
		int num5;
		num5 = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "QixueCurExp"));
		int num6;
		num6 = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "QixueMaxExp"));
		string obj4;
		obj4 = (string)(num5 + " / " + num6);
		tinyUI.SetObjText(Viewer.HashMap["healthLevel"].GameObj, text3);
		tinyUI.SetObjText(Viewer.HashMap["healthNum"].GameObj, obj4);
		tinyUI.SetProgress(Viewer.HashMap["healthBar"].GameObj, num6, num5, TOTALSCALEX);
		string text4;
		text4 = (string)(DANHUNDENGJI + Reflect.field(dynamicObject, "SpdLv"));
		int num7;
		num7 = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "SpdCurExp"));
		int num8;
		num8 = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "SpdMaxExp"));
		string obj5;
		obj5 = (string)(num7 + " / " + num8);
		tinyUI.SetObjText(Viewer.HashMap["speedLevel"].GameObj, text4);
		tinyUI.SetObjText(Viewer.HashMap["speedNum"].GameObj, obj5);
		tinyUI.SetProgress(Viewer.HashMap["speedBar"].GameObj, num8, num7, TOTALSCALEX);
	}

	public virtual void on_release(Notification e)
	{
		object data;
		data = e.data;
		DynamicObject dynamicObject;
		dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["attackViewBtn"].GameObj))
		{
			Reflect.setField(dynamicObject, "EventNode", "DanSoul");
			Reflect.setField(dynamicObject, "EventFrom", "UIDanSoul");
			// The view buttons send attribute codes 2, 3, 1 and 4, which do not follow the button
			// order on screen.
			Reflect.setField(dynamicObject, "EventParam", 2);
			Reflect.setField(dynamicObject, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
			// Raises the click layer to 3 while the tip is up; onDestroyChildObj sets it back to
			// 2.
			ClickLayer.NowClickLayer = 3;
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["defenceViewBtn"].GameObj))
		{
			Reflect.setField(dynamicObject, "EventNode", "DanSoul");
			Reflect.setField(dynamicObject, "EventFrom", "UIDanSoul");
			Reflect.setField(dynamicObject, "EventParam", 3);
			Reflect.setField(dynamicObject, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
			ClickLayer.NowClickLayer = 3;
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["healthViewBtn"].GameObj))
		{
			Reflect.setField(dynamicObject, "EventNode", "DanSoul");
			Reflect.setField(dynamicObject, "EventFrom", "UIDanSoul");
			Reflect.setField(dynamicObject, "EventParam", 1);
			Reflect.setField(dynamicObject, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
			ClickLayer.NowClickLayer = 3;
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["speedViewBtn"].GameObj))
		{
			Reflect.setField(dynamicObject, "EventNode", "DanSoul");
			Reflect.setField(dynamicObject, "EventFrom", "UIDanSoul");
			Reflect.setField(dynamicObject, "EventParam", 4);
			Reflect.setField(dynamicObject, "EventThingsName", "View");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
			ClickLayer.NowClickLayer = 3;
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["strengthMoliBtn"].GameObj))
		{
			DynamicObject dynamicObject2;
			dynamicObject2 = new DynamicObject();
			Reflect.setField(dynamicObject2, "EventType", "click");
			Reflect.setField(dynamicObject2, "EventNode", "DanSoul");
			Reflect.setField(dynamicObject2, "EventFrom", "UIDanSoul");
			Reflect.setField(dynamicObject2, "EventThingsName", "Hide");
			Reflect.setField(dynamicObject2, "EventParam", null);
			// The Hide for this screen is posted asynchronously through a coroutine while the menu
			// Show is posted at once, so the menu opens before this screen is torn down.
			this.StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", dynamicObject2));
			Reflect.setField(dynamicObject, "EventNode", "Menu");
			Reflect.setField(dynamicObject, "EventFrom", "UIMenuLoyalty");
			Reflect.setField(dynamicObject, "EventThingsName", "Show");
			Reflect.setField(dynamicObject, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HashMap["closeBtn"].GameObj))
		{
			Reflect.setField(dynamicObject, "EventNode", "DanSoul");
			Reflect.setField(dynamicObject, "EventFrom", "UIDanSoul");
			Reflect.setField(dynamicObject, "EventThingsName", "Hide");
			Reflect.setField(dynamicObject, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
		}
	}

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
		// Each tip request builds a new container and replaces the reference; only the latest one
		// is destroyed by onDestroyChildObj.
		gameDesControl = new C_DanSoulDesContainer();
		gameDesControl.Build(Msger, obj);
	}

	/// <summary>
	/// Posted on Msger by the tip pop-up's close button; tears down the tip and returns input to
	/// the screen's click layer.
	/// </summary>
	public virtual void onDestroyChildObj(Notification e)
	{
		((ControlBase)gameDesControl).Destroy();
		ClickLayer.NowClickLayer = 2;
	}
}
