/*
 * Drives the qualification-upgrade panel. Once Init has registered its observers, each page-info
 * notification makes GetAllInfo read a nested event object and fill the texts, the multiplier bars
 * and the item slots. The first of these refreshes also builds a 3D character doll. Clicks on the
 * drug and protection buttons toggle two flags, and the upgrade button sends both flags in a
 * main_on_event request. When that request returns as a QualityLvUp page event, the same refresh
 * runs again and then plays a success or failure effect. Tip notifications open either a text
 * prompt or a modal window, and the window is closed through the local Msger.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using haxe.lang;

[System.Serializable]
public class M_QualificationUpgrade : MonoBehaviour
{
	/// <summary>
	/// Scene references for every label, bar, button and effect used here; Init dereferences it at
	/// once, so it must be assigned before Init runs.
	/// </summary>
	public V_QualificationUpgrade Viewer = null;
	/// <summary>
	/// Local notification channel that is handed to every child controller built here; it also
	/// carries SystemPromptWinClose back to this class.
	/// </summary>
	public NotificationCenter Msger = null;
	private TinyUI UI = null;
	/// <summary>
	/// Guards CreateRole so the doll is built once, even though GetAllInfo runs on every page
	/// refresh.
	/// </summary>
	private bool isRoleCreated = false;
	/// <summary>
	/// Toggled by the drug button and sent as Qualification in the upgrade request; a refresh
	/// leaves it and its tick renderer unchanged.
	/// </summary>
	private bool isDrug = false;
	/// <summary>
	/// Toggled by the protection button and sent as Protection in the upgrade request; like isDrug,
	/// it survives refreshes.
	/// </summary>
	private bool isProtect = false;
	private C_QU_SystemPrompt _C_QU_SystemPrompt = null;
	/// <summary>
	/// Kept so that SystemPromptWinClose can destroy the window that the last MsgGold tip opened.
	/// </summary>
	private C_QU_SystemPromptWin _C_QU_SystemPromptWin = null;
	private C_QU_LiziEffect _C_QU_LiziEffect = null;
	/// <summary>
	/// Fetches the TinyUI instance at construction, so UI is ready before Init or any handler uses
	/// it.
	/// </summary>
	public M_QualificationUpgrade() => this.UI = TinyUI.Instance();
	public virtual  void Init()
	{
		// Observers are bound by method name, so each string must match a public handler of this
		// class exactly.
		NotificationCenter.DefaultCenter().AddObserver((object) this, "on_page_info_in");
		NotificationCenter.DefaultCenter().AddObserver((object) this, "on_HxQualityUpgradeTip");
		this.Viewer.LeftBAutoFix.set_location_autoIsFalse();
		this.Viewer.RightBAutoFix.set_location_autoIsFalse();
		this.Viewer.CenterBAutoFix.set_location_autoIsFalse();
		// All five click sources route to on_release, which tells them apart by comparing e.data:
		// the three buttons match by their gameObject, the two pictures by the object itself.
		this.Viewer.DrugBtn.AddObserver((object) this, "on_release");
		this.Viewer.ProtectBtn.AddObserver((object) this, "on_release");
		this.Viewer.UpgradeBtn.AddObserver((object) this, "on_release");
		((object) this.Viewer.DrugPicObj.GetComponent("GuiButtonWithEvent") as GuiButtonWithEvent).AddObserver((object) this, "on_release");
		((object) this.Viewer.ProtectPicObj.GetComponent("GuiButtonWithEvent") as GuiButtonWithEvent).AddObserver((object) this, "on_release");
		this.Msger.AddObserver((object) this, "SystemPromptWinClose");
		// The particle-effect controller is built once, on the same Msger on which GetAllInfo
		// later posts UIQULiziEffect.
		this._C_QU_LiziEffect = new C_QU_LiziEffect();
		this._C_QU_LiziEffect.Build(this.Msger, (object) this.Viewer.LiziEffect, (object) this.transform);
		// Screens narrower than 1136 pixels hide the description backgrounds; for example a width
		// of 960 hides them, and a width of 1136 keeps them.
		if (UnityEngine.Screen.width < 1136)
		{
			this.Viewer.ProDesBoxBg.active = false;
			this.Viewer.ProDesLineBoxBg.gameObject.active = false;
		}
	}
	/// <summary>
	/// Only GetAllInfo and QualityLvUp events trigger a refresh, and others are ignored. The whole
	/// data object is passed on so that UpgradeResultEffect can later check which of the two it
	/// was.
	/// </summary>
	public virtual  void on_page_info_in(Notification e)
	{
		object data = (object) e.data;
		object thingsName = (object) Reflect.field(data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(thingsName, (object) "GetAllInfo") || RuntimeServices.EqualityOperator(thingsName, (object) "QualityLvUp"))
		{
			this.GetAllInfo(data);
		}
	}
	/// <summary>
	/// Reads EventParam, which holds QualityLvUpItem, QualityLvUpProtectItem, UserInfo, Quality and
	/// SuccessRate, and pushes the values to the view. The order is texts, then the doll, then
	/// bars, then item slots, then effects.
	/// </summary>
	void  GetAllInfo(object e)
	{
		object result = (object) Reflect.field(e, "EventParam");
		object item = (object) Reflect.field(result, "QualityLvUpItem");
		object userInfo = (object) Reflect.field(result, "UserInfo");
		object quality = (object) Reflect.field(result, "Quality");
		object p_item = (object) Reflect.field(result, "QualityLvUpProtectItem");
		object drugBtn = (object) Reflect.field((object) item, "Btn");
		object drugBmp = (object) Reflect.field((object) item, "Bmp");
		object drugId = (object) Reflect.field((object) item, "Id");
		object drugNum = (object) Reflect.field((object) item, "Num");
		// Wraps the price in parentheses with a fixed suffix; for example, a Price of 50 yields
		// "(50" followed by the suffix and ")".
		string drugPrice = "(" + Reflect.field((object) item, "Price") + "钻石)";
		object protectBtn = (object) Reflect.field((object) p_item, "Btn");
		object protectBmp = (object) Reflect.field((object) p_item, "Bmp");
		object protectId = (object) Reflect.field((object) p_item, "Id");
		object protectNum = (object) Reflect.field((object) p_item, "Num");
		object qulaRate = (object) Reflect.field((object) result, "SuccessRate");
		// A fixed maximum, passed unchanged as the last argument of SetProgress for all four bars.
		float qulaMaxValue = ((float) 1.500952);
		// The multipliers are unboxed as int; MultiLength instead arrives in a form that is
		// coerced to string and parsed, so a non-numeric value throws FormatException there.
		int lifeHealth = (int) RuntimeServices.UnboxInt32((object) Reflect.field(userInfo, "HealthMulti"));
		object multiLength = (object) Reflect.field(userInfo, "MultiLength");
		int qulaLength = (int) int.Parse((string) RuntimeServices.Coerce(multiLength, typeof(string)));
		int attackHealth = (int) RuntimeServices.UnboxInt32((object) Reflect.field(userInfo, "AttackMulti"));
		int defenceHealth = (int) RuntimeServices.UnboxInt32((object) Reflect.field(userInfo, "ArmorMulti"));
		int speedHealth = (int) RuntimeServices.UnboxInt32((object) Reflect.field(userInfo, "SpeedMulti"));
		object health = (object) Reflect.field(userInfo, "Health");
		object attack = (object) Reflect.field(userInfo, "Attack");
		object armor = (object) Reflect.field(userInfo, "Armor");
		object speed = (object) Reflect.field(userInfo, "Speed");
		object accuracy = (object) Reflect.field(userInfo, "Accuracy");
		object miss = (object) Reflect.field(userInfo, "Miss");
		object crit = (object) Reflect.field(userInfo, "Crit");
		object ignore = (object) Reflect.field(userInfo, "Ignore");
		object modeName = (object) Reflect.field(userInfo, "ModeName");
		// The success rate and the quality share the d1c7a7 colour; the stat values below are set
		// as they arrive, without colouring.
		this.UI.SetObjText(this.Viewer.CurrentPValue, (object) this.UI.GetColorText((string) "d1c7a7", (string) RuntimeServices.Coerce(qulaRate, typeof(string))));
		this.UI.SetObjText(this.Viewer.CurrentQValue, (object) this.UI.GetColorText((string) "d1c7a7", quality + string.Empty));
		this.UI.SetObjText(this.Viewer.LifeQuaValue, (object) lifeHealth);
		this.UI.SetObjText(this.Viewer.AttackQuaValue, (object) attackHealth);
		this.UI.SetObjText(this.Viewer.DefenceQuaValue, (object) defenceHealth);
		this.UI.SetObjText(this.Viewer.SpeedQuaValue, (object) speedHealth);
		this.UI.SetObjText(this.Viewer.LifeValue, health);
		this.UI.SetObjText(this.Viewer.AttackValue, attack);
		this.UI.SetObjText(this.Viewer.DefenceValue, armor);
		this.UI.SetObjText(this.Viewer.SpeedValue, speed);
		this.UI.SetObjText(this.Viewer.AccuValue, accuracy);
		this.UI.SetObjText(this.Viewer.MissingValue, miss);
		this.UI.SetObjText(this.Viewer.CritValue, crit);
		this.UI.SetObjText(this.Viewer.IgnoreValue, ignore);
		// Only the first refresh builds the doll, and later calls return at once.
		this.CreateRole(modeName);
		// Each bar gets the same length and the shared maximum, and differs only in its
		// multiplier.
		this.UI.SetProgress(this.Viewer.LifeBar, (int) qulaLength, (int) lifeHealth, (float) qulaMaxValue);
		this.UI.SetProgress(this.Viewer.AttackBar, (int) qulaLength, (int) attackHealth, (float) qulaMaxValue);
		this.UI.SetProgress(this.Viewer.DefenceBar, (int) qulaLength, (int) defenceHealth, (float) qulaMaxValue);
		this.UI.SetProgress(this.Viewer.SpeedBar, (int) qulaLength, (int) speedHealth, (float) qulaMaxValue);
		// Runs after all four bars are set, pairing each bar with its multiplier label.
		this.UI.SetProgressBarNumPosX(this.Viewer.LifeBar, this.Viewer.LifeQuaValue);
		this.UI.SetProgressBarNumPosX(this.Viewer.AttackBar, this.Viewer.AttackQuaValue);
		this.UI.SetProgressBarNumPosX(this.Viewer.DefenceBar, this.Viewer.DefenceQuaValue);
		this.UI.SetProgressBarNumPosX(this.Viewer.SpeedBar, this.Viewer.SpeedQuaValue);
		this.UI.SetObjMesh(this.Viewer.ProtectPicObj, (DynamicObject) RuntimeServices.Coerce(protectBmp, typeof(DynamicObject)));
		// Counts show as a fraction over 1; for example, 3 protection items show as "3/1".
		this.UI.SetObjText(this.Viewer.ProtectNumObj, (object) (protectNum + "/1"));
		this.UI.SetObjMesh(this.Viewer.DrugPicObj, (DynamicObject) RuntimeServices.Coerce(drugBmp, typeof(DynamicObject)));
		this.UI.SetObjText(this.Viewer.DrugNumObj, (object) (drugNum + "/1"));
		this.UI.SetObjText(this.Viewer.DrugPrice, (object) drugPrice);
		// Forwards the whole event to listeners on the local Msger.
		this.Msger.PostNotification((object) this, "UIQULiziEffect", (object) e);
		// Runs on every refresh, but only a QualityLvUp event produces an effect.
		this.UpgradeResultEffect((DynamicObject) RuntimeServices.Coerce(e, typeof(DynamicObject)));
	}
	/// <summary>
	/// Builds the display doll under Viewer.RolePos at the origin, rotated and scaled by 1.8. Init
	/// is called before the location, animation and scale calls.
	/// </summary>
	public virtual  void CreateRole(object modelName)
	{
		if (this.isRoleCreated)
		{
			return;
		}
		this.isRoleCreated = true;
		C_PeopleDoll peopleController = null;
		M_PeopleDoll Modeler = null;
		object peopleName = (object) modelName;
		UnityEngine.Vector3 pos = new UnityEngine.Vector3((float) 0, (float) 0, (float) 0);
		UnityEngine.Vector3 scale = new UnityEngine.Vector3((float) 1.8, (float) 1.8, (float) 1.8);
		UnityEngine.Vector3 roate = new UnityEngine.Vector3((float) 356.0569, (float) 0, (float) 180);
		peopleController = new C_PeopleDoll();
		UnityEngine.Transform rolePos = (UnityEngine.Transform) this.Viewer.RolePos.transform;
		// No notification center is passed, so the doll is built without the local channel.
		peopleController.Build((NotificationCenter) null, (string) RuntimeServices.Coerce(peopleName, typeof(string)), rolePos);
		Modeler = (M_PeopleDoll) peopleController.Modeler;
		Modeler.Init();
		Modeler.SetPeopleLocationAndRoate(pos, roate);
		Modeler.HideBloodBar();
		Modeler.Play((string) "idle");
		// Scale is applied last, to the model transform rather than to the doll root.
		Modeler.Viewer.Model3D.localScale = scale;
	}
	/// <summary>
	/// A Msg event shows a text prompt built from a two-element EventParam array, while MsgGold
	/// opens a modal window; other names do nothing.
	/// </summary>
	public virtual  void on_HxQualityUpgradeTip(Notification e)
	{
		string tip = null;
		if (RuntimeServices.EqualityOperator((object) Reflect.field((object) e.data, "EventThingsName"), (object) "Msg"))
		{
			object tipParam = (object) Reflect.field((object) e.data, "EventParam");
			string tip1 = (string) RuntimeServices.Coerce(HxArray.getChildByIndex((Array) RuntimeServices.Coerce(tipParam, typeof(Array)), (int) 0), typeof(string));
			string tip2 = (string) RuntimeServices.Coerce(HxArray.getChildByIndex((Array) RuntimeServices.Coerce(tipParam, typeof(Array)), (int) 1), typeof(string));
			// Element 0 becomes a padded, sized title in ffff00, and element 1 follows after two
			// line breaks in 00c8ff.
			tip = "<s:0.042><c:ffff00>          " + tip1 + "<n><n>" + "<c:00c8ff>" + tip2;
			// A new prompt is built on each Msg, and the field then points to the newest prompt.
			this._C_QU_SystemPrompt = new C_QU_SystemPrompt();
			this._C_QU_SystemPrompt.Build(this.Msger, (object) tip);
		}
		else if (RuntimeServices.EqualityOperator((object) Reflect.field((object) e.data, "EventThingsName"), (object) "MsgGold"))
		{
			// Raises the click layer to 4 while the window is open; SystemPromptWinClose lowers it
			// to 1.
			ClickLayer.NowClickLayer = 4;
			this._C_QU_SystemPromptWin = new C_QU_SystemPromptWin();
			this._C_QU_SystemPromptWin.Build(this.Msger);
		}
	}
	/// <summary>
	/// Dispatches all five click sources by comparing e.data; the order of the branches has no
	/// effect, since each source matches one object.
	/// </summary>
	public virtual  void on_release(Notification e)
	{
		object thingsName = (object) e.data;
		// Filled only by the upgrade and explanation branches; the toggle branches never post it.
		DynamicObject eventData = new DynamicObject();
		if (RuntimeServices.EqualityOperator((object) thingsName, (object) ((Component) this.Viewer.ProtectBtn).gameObject))
		{
			// Each press flips the flag and the tick renderer together, so the two stay in step.
			if (!this.isProtect)
			{
				this.isProtect = true;
				this.Viewer.ProtectTickObj.renderer.enabled = true;
			}
			else
			{
				this.isProtect = false;
				this.Viewer.ProtectTickObj.renderer.enabled = false;
			}
		}
		else if (RuntimeServices.EqualityOperator((object) thingsName, (object) ((Component) this.Viewer.DrugBtn).gameObject))
		{
			if (!this.isDrug)
			{
				this.isDrug = true;
				this.Viewer.DrugTickObj.renderer.enabled = true;
			}
			else
			{
				this.isDrug = false;
				this.Viewer.DrugTickObj.renderer.enabled = false;
			}
		}
		else if (RuntimeServices.EqualityOperator((object) thingsName, (object) ((Component) this.Viewer.UpgradeBtn).gameObject))
		{
			// Sends the current flags; for example, with only the drug ticked, Qualification is
			// true and Protection is false.
			DynamicObject upgradeParam = new DynamicObject();
			Reflect.setField((object) upgradeParam, "Qualification", (object) this.isDrug);
			Reflect.setField((object) upgradeParam, "Protection", (object) this.isProtect);
			Reflect.setField((object) eventData, "EventType", (object) "click");
			Reflect.setField((object) eventData, "EventNode", (object) "PersonQualityLvUp");
			Reflect.setField((object) eventData, "EventFrom", (object) "UIPersonQualityLvUp");
			Reflect.setField((object) eventData, "EventThingsName", (object) "QualityLvUp");
			Reflect.setField((object) eventData, "EventParam", (object) upgradeParam);
			NotificationCenter.DefaultCenter().PostNotification((object) this, "main_on_event", (object) eventData);
		}
		else if (RuntimeServices.EqualityOperator((object) thingsName, (object) this.Viewer.DrugPicObj))
		{
			Reflect.setField((object) eventData, "EventType", (object) "click");
			Reflect.setField((object) eventData, "EventNode", (object) "PersonQualityLvUp");
			Reflect.setField((object) eventData, "EventFrom", (object) "UIPersonQualityUp");
			Reflect.setField((object) eventData, "EventThingsName", (object) "Explain");
			Reflect.setField((object) eventData, "EventParam", (object) "it:chengsezizhidan");
			NotificationCenter.DefaultCenter().PostNotification((object) this, "main_on_event", (object) eventData);
		}
		else if (RuntimeServices.EqualityOperator((object) thingsName, (object) this.Viewer.ProtectPicObj))
		{
			Reflect.setField((object) eventData, "EventType", (object) "click");
			Reflect.setField((object) eventData, "EventNode", (object) "PersonQualityLvUp");
			Reflect.setField((object) eventData, "EventFrom", (object) "UIPersonQualityUp");
			Reflect.setField((object) eventData, "EventThingsName", (object) "Explain");
			Reflect.setField((object) eventData, "EventParam", (object) "it:zizhibaohufu");
			NotificationCenter.DefaultCenter().PostNotification((object) this, "main_on_event", (object) eventData);
		}
	}
	/// <summary>
	/// Requires a window built by an earlier MsgGold, because it destroys _C_QU_SystemPromptWin
	/// without a check and then restores click layer 1.
	/// </summary>
	public virtual  void SystemPromptWinClose()
	{
		this._C_QU_SystemPromptWin.Destroy();
		ClickLayer.NowClickLayer = 1;
	}
	/// <summary>
	/// Reads EventParam.LvUpResult.Tip and compares it to two exact strings; any other tip shows no
	/// effect. Each effect is built under this object with 2 passed to TimerDown.
	/// </summary>
	public virtual  void UpgradeResultEffect(DynamicObject e)
	{
		if (RuntimeServices.EqualityOperator((object) Reflect.field((object) e, "EventThingsName"), (object) "QualityLvUp"))
		{
			object tip = (object) Reflect.field((object) Reflect.field((object) Reflect.field((object) e, "EventParam"), "LvUpResult"), "Tip");
			string tipParam = (string) RuntimeServices.Coerce(tip, typeof(string));
			C_ShowEffect showEffect = null;
			if (tipParam == "Quality LvUp Succeed")
			{
				showEffect = new C_ShowEffect();
				showEffect.Build(this.Msger, (UnityEngine.Transform) this.Viewer.SucceedEffect.transform, (UnityEngine.Transform) this.gameObject.transform);
				showEffect.TimerDown((float) 2);
			}
			else if (tipParam == "Quality LvUp Failed")
			{
				showEffect = new C_ShowEffect();
				showEffect.Build(this.Msger, (UnityEngine.Transform) this.Viewer.FailedEffect.transform, (UnityEngine.Transform) this.gameObject.transform);
				showEffect.TimerDown((float) 2);
			}
		}
	}
}
