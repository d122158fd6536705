/*
 * Drives a loyalty upgrade panel whose widgets are looked up by name in Viewer.HashMap and updated
 * through TinyUI. An init notification fills the level, experience progress, effect texts and
 * available count, and resets the chosen count to 0. Button releases then either step that count
 * between 0 and the maximum or post "main_on_event" objects to upgrade, hide, switch menus or
 * check info. The chosen and maximum counts are kept only as label text and parsed back on every
 * release. Show and Hide save and restore the global click layer.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class M_Loyalty : MonoBehaviour
{
	public ViewBase Viewer;
	public NotificationCenter Msger;
	private TinyUI tinyUI;
	/// <summary>
	/// Passed to TinyUI.SetProgress with each progress update.
	/// </summary>
	private float originX;
	private bool isInited;
	private C_GameDesContainer _C_GameDesContainer;
	/// <summary>
	/// Click layer saved on Show and restored on Hide.
	/// </summary>
	private int lastLayer;

	public M_Loyalty()
	{
		tinyUI = TinyUI.Instance();
		originX = 3.47f;
	}

	public virtual void Awake()
	{
		// These are registered in Awake, which Unity calls before Start, so they are in place
		// before Start posts CreatePerfabDone.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxLoyalty_Init");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxLoyaltyShowClose");
	}

	public virtual void Start()
	{
		this.Viewer.HashMap["plusBtn"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["minusBtn"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["moliStrengthBtn"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["moliSideBtn"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["closeBtn"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["mnPic"].Button.AddObserver(this, "on_release");
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
	}

	public virtual void on_HxLoyaltyShowClose(Notification e)
	{
		object arg = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(arg, "Show"))
		{
			// Saves the current click layer and raises it to 2; Hide puts the saved value back
			// before asking for destruction with the "c_loyalty" tag.
			this.lastLayer = ClickLayer.NowClickLayer;
			ClickLayer.NowClickLayer = 2;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(arg, "Hide"))
		{
			ClickLayer.NowClickLayer = this.lastLayer;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_loyalty");
		}
	}

	public virtual void on_HxLoyalty_Init(Notification e)
	{
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			return;
		}
		DynamicObject hxData;
		if ((hxData = (Reflect.field(e.data, "EventParam") as DynamicObject)) == null)
		{
			hxData = (DynamicObject)RuntimeServices.Coerce(Reflect.field(e.data, "EventParam"), typeof(DynamicObject));
		}
		// Concatenation handles the mixed object and string parts; DXLv has to be non-null for
		// ToString to work.
		string relatedName = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("魔力强化等级：", Reflect.field(hxData, "DXLv").ToString()), " 级");
		tinyUI.SetObjText(this.Viewer.HashMap["moliStrengthLv"].GameObj, relatedName);
		// UnboxInt32 expects boxed integers for both experience fields.
		int num = RuntimeServices.UnboxInt32(Reflect.field(hxData, "CurDXExp"));
		int num2 = RuntimeServices.UnboxInt32(Reflect.field(hxData, "MaxDXExp"));
		string text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(num.ToString(), "/"), num2.ToString());
		tinyUI.SetObjText(this.Viewer.HashMap["moliProgressNum"].GameObj, text);
		// Passes max, then current experience, plus originX (3.47).
		tinyUI.SetProgress(this.Viewer.HashMap["moliProgressBar"].GameObj, num2, num, originX);
		string relatedName2 = Boo.Lang.Runtime.RuntimeServices.op_Addition("当前等级：魔力效果 +", Reflect.field(hxData, "CurDXLv"));
		tinyUI.SetObjText(this.Viewer.HashMap["curLvEffect"].GameObj, relatedName2);
		string relatedName3 = Boo.Lang.Runtime.RuntimeServices.op_Addition("下一等级： 魔力效果 +", Reflect.field(hxData, "NxtDXLv"));
		tinyUI.SetObjText(this.Viewer.HashMap["nextLvEffect"].GameObj, relatedName3);
		// CurLDNum becomes the upper bound that on_release parses back from maxMnNum.
		object obj = Reflect.field(hxData, "CurLDNum");
		tinyUI.SetObjText(this.Viewer.HashMap["maxMnNum"].GameObj, obj);
		// The chosen count starts at 0 on every init.
		tinyUI.SetObjText(this.Viewer.HashMap["curMnNum"].GameObj, 0);
		// The upgrade button gets one mesh when CurLDNum equals 0 and another one otherwise.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obj, 0))
		{
			tinyUI.SetObjMesh(this.Viewer.HashMap["moliStrengthBtn"].GameObj, 839, 71);
			return;
		}
		tinyUI.SetObjMesh(this.Viewer.HashMap["moliStrengthBtn"].GameObj, 839, 214);
	}

	public virtual void on_release(Notification e)
	{
		object data = e.data;
		// Both counts are read back from label text, and int.Parse throws if either label does not
		// hold plain integer text.
		int maxNum = int.Parse(tinyUI.GetObjText(this.Viewer.HashMap["maxMnNum"].GameObj));
		int value = int.Parse(tinyUI.GetObjText(this.Viewer.HashMap["curMnNum"].GameObj));
		// Clamps before any branch runs, so Upgrade always sends the clamped count.
		int num = check_num_available(value, maxNum);
		DynamicObject eventObj = new DynamicObject();
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(data, this.Viewer.HashMap["moliStrengthBtn"].GameObj))
		{
			Reflect.setField(eventObj, "EventType", "click");
			Reflect.setField(eventObj, "EventNode", "Loyalty");
			Reflect.setField(eventObj, "EventFrom", "UILoyalty");
			Reflect.setField(eventObj, "EventParam", num);
			Reflect.setField(eventObj, "EventThingsName", "Upgrade");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventObj);
			return;
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(data, this.Viewer.HashMap["moliSideBtn"].GameObj))
		{
			DynamicObject hideObj = new DynamicObject();
			Reflect.setField(hideObj, "EventType", "click");
			Reflect.setField(hideObj, "EventNode", "Loyalty");
			Reflect.setField(hideObj, "EventFrom", "UILoyalty");
			Reflect.setField(hideObj, "EventParam", null);
			Reflect.setField(hideObj, "EventThingsName", "Hide");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", hideObj);
			Reflect.setField(eventObj, "EventType", "click");
			Reflect.setField(eventObj, "EventNode", "Menu");
			Reflect.setField(eventObj, "EventFrom", "UIMenuDanSoul");
			Reflect.setField(eventObj, "EventParam", null);
			Reflect.setField(eventObj, "EventThingsName", "Show");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventObj);
			return;
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(data, this.Viewer.HashMap["plusBtn"].GameObj))
		{
			// Plus stops at the maximum: with max 5 and current 5 the count stays 5, and with
			// current 3 it becomes 4.
			if (num < maxNum)
			{
				num++;
			}
			tinyUI.SetObjText(this.Viewer.HashMap["curMnNum"].GameObj, num);
			return;
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(data, this.Viewer.HashMap["minusBtn"].GameObj))
		{
			// Minus stops at 0.
			if (num > 0)
			{
				num--;
			}
			tinyUI.SetObjText(this.Viewer.HashMap["curMnNum"].GameObj, num);
			return;
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(data, this.Viewer.HashMap["closeBtn"].GameObj))
		{
			Reflect.setField(eventObj, "EventType", "click");
			Reflect.setField(eventObj, "EventNode", "Loyalty");
			Reflect.setField(eventObj, "EventFrom", "UILoyalty");
			Reflect.setField(eventObj, "EventParam", null);
			Reflect.setField(eventObj, "EventThingsName", "Hide");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventObj);
			return;
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(data, this.Viewer.HashMap["mnPic"].GameObj))
		{
			Reflect.setField(eventObj, "EventType", "click");
			Reflect.setField(eventObj, "EventNode", "Loyalty");
			Reflect.setField(eventObj, "EventFrom", "UILoyalty");
			Reflect.setField(eventObj, "EventParam", null);
			Reflect.setField(eventObj, "EventThingsName", "CheckInfo");
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventObj);
			// Raises the click layer to 3 after asking for the info view.
			ClickLayer.NowClickLayer = 3;
		}
	}

	/// <summary>
	/// Clamps to the range 0.._maxNum, with the upper check applied last. For _num = 7 and _maxNum
	/// = 5 it returns 5, and for a negative maximum such as -2 it returns -2 even when _num is 0.
	/// </summary>
	public virtual int check_num_available(int _num, int _maxNum)
	{
		if (_num < 0)
		{
			_num = 0;
		}
		if (_num > _maxNum)
		{
			_num = _maxNum;
		}
		return _num;
	}
}
