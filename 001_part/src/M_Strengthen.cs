/*
 * Drives the equipment strengthening panel. It fills the view from data objects posted on the
 * default notification center, turns button presses into main_on_event requests, and opens lazily
 * built popups for deify confirmation, instructions and cooling. Start runs init before
 * AddEventListeners, so the shared request object and label arrays exist before any handler can
 * fire. HxStrengthen_p carries Id and IsCanDeify from strengthenInit, plus Gold and Num from the
 * buttons or the deify confirmation. The isDeify field picks whether the buttons ask for Deify or
 * Strengthen.
 */
using System;
using haxe.lang;
using UnityEngine;
using Runtime = Boo.Lang.Runtime;

[Serializable]
public class M_Strengthen : MonoBehaviour
{
	public V_Strengthen Viewer;

	public NotificationCenter Msger;

	/// <summary>
	/// Whether the gold checkbox is ticked. It is sent as Gold with each strengthen, deify or hide
	/// request and is kept equal to the checkbox renderer's enabled state.
	/// </summary>
	private bool goldFlag;

	/// <summary>
	/// Set by DeifyDoNotShowAgainStatus when its type is 1; any other type sets the ten-times flag
	/// below instead.
	/// </summary>
	private bool deifyOnecePopDoNotShowFlag;

	private bool deifyTenTimesPopDoNotShowFlag;

	/// <summary>
	/// Created once in init and reused, so fields written by an earlier PropInit, PropRefresh or
	/// click stay on it until they are overwritten.
	/// </summary>
	private DynamicObject HxStrengthen_p;

	/// <summary>
	/// Index 0 labels the single button and index 1 the ten-times button, which is how
	/// setStrengthenBtnStatus reads both arrays.
	/// </summary>
	private string[] deify_arr;

	private string[] strength_arr;

	/// <summary>
	/// True only after strengthenInit sees maxflag and IsCanDeify without maxmyth; cleared when
	/// maxflag is not true.
	/// </summary>
	private bool isDeify;

	/// <summary>
	/// Built on the first success and then reused. Fail animations are built anew for each result.
	/// </summary>
	private C_StrengthenSucceed c_strengthenSuccess;

	private C_StrengthenFail c_strengthenFail;

	private C_DeifyFail c_deifyFail;

	/// <summary>
	/// Built from the view's prefab on first request and kept for reuse; Destroy releases it
	/// together with the success and instruction controllers.
	/// </summary>
	private C_StrengthenPop c_Deifypop;

	private C_StrengthenInstructionPop c_instructionPop;

	private C_StrengthenCoolingPop c_strengthenCoolingPop;

	public virtual void Start()
	{
		init();
		AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxStrengthenAccept");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxStrengthenFrameShowClose");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxStrengthenInstructShowClose");
		// Posted after the three default-center observers are registered, so any answer sent on
		// them is received.
		Msger.PostNotification(this, "StrengthenCreateDone", null);
		Viewer.HideBtn.AddObserver(this, "on_release");
		Viewer.StrengthenOneceBtn.AddObserver(this, "on_release");
		Viewer.StrengthenTenTimesBtn.AddObserver(this, "on_release");
		Viewer.ClearCoolingTimeBtn.AddObserver(this, "on_release");
		Viewer.GetCopperInstructionBtn.AddObserver(this, "on_release");
		Viewer.StrengthenInstructionBtn.AddObserver(this, "on_release");
		Viewer.UseGoldCheckBtn.AddObserver(this, "on_release");
		Msger.AddObserver(this, "DeifyDoNotShowAgainStatus");
		Msger.AddObserver(this, "DeifyPopConfirm");
		Msger.AddObserver(this, "CoolingPopConfirm");
	}

	/// <summary>
	/// Places the view at local z 4 and sets the click layer to 2, the same as Show, then builds
	/// the request object and both label arrays.
	/// </summary>
	private void init()
	{
		HxStrengthen_p = new DynamicObject();
		deify_arr = new string[2] { "魔   化", "魔化10次" };
		strength_arr = new string[2] { "强   化", "强化10次" };
		Vector3 viewLocalPos = Viewer.transform.localPosition;
		viewLocalPos.z = 4;
		Viewer.transform.localPosition = viewLocalPos;
		ClickLayer.NowClickLayer = 2;
	}

	/// <summary>
	/// Reads type as the count and flag as the do-not-show choice. It stamps the current Gold and
	/// that count on the shared request, then wraps the request as DeifyData with NotTipAgain for
	/// UIDeifyTip. Example: type 10 with flag true sends Num 10 and NotTipAgain true.
	/// </summary>
	private void DeifyPopConfirm(Notification e)
	{
		int num = Runtime.RuntimeServices.UnboxInt32(Reflect.field((object)e.data, "type"));
		bool flag = Runtime.RuntimeServices.UnboxBoolean(Reflect.field((object)e.data, "flag"));
		Reflect.setField((object)HxStrengthen_p, "Gold", goldFlag);
		Reflect.setField((object)HxStrengthen_p, "Num", num);
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField((object)dynamicObject, "NotTipAgain", flag);
		Reflect.setField((object)dynamicObject, "DeifyData", HxStrengthen_p);
		sendMessage(dynamicObject, "UIDeifyTip", "Sure");
	}

	/// <summary>
	/// The cooling popup's confirm posts flag false, and that value is passed on unchanged as the
	/// Coolingtime parameter.
	/// </summary>
	private void CoolingPopConfirm(Notification e)
	{
		bool flag = Runtime.RuntimeServices.UnboxBoolean(Reflect.field((object)e.data, "flag"));
		sendMessage(flag, "UIStrengthenFrameRight", "Coolingtime");
	}

	private void DeifyDoNotShowAgainStatus(Notification e)
	{
		int num = Runtime.RuntimeServices.UnboxInt32(Reflect.field((object)e.data, "type"));
		bool flag = Runtime.RuntimeServices.UnboxBoolean(Reflect.field((object)e.data, "flag"));
		// Only type 1 sets the single flag; any other value, 10 included, sets the ten-times flag.
		if (1 == num)
		{
			deifyOnecePopDoNotShowFlag = flag;
		}
		else
		{
			deifyTenTimesPopDoNotShowFlag = flag;
		}
	}

	/// <summary>
	/// Opens the popup named by EventParam.Type, and unknown types do nothing. Each popup prefab is
	/// instantiated under the view and its controller is built with Msger on first use, then reused
	/// on later calls.
	/// </summary>
	private void on_HxStrengthenInstructShowClose(Notification e)
	{
		object eventParam = Reflect.field((object)e.data, "EventParam");
		if (!(eventParam is DynamicObject))
		{
			eventParam = Runtime.RuntimeServices.Coerce(eventParam, typeof(DynamicObject));
		}
		DynamicObject dynamicObject = (DynamicObject)eventParam;
		object popType = Reflect.field((object)dynamicObject, "Type");
		// Deify and cooling popups raise the click layer to 3 here. Instruction popups rely on the
		// button handlers that already raised it before sending the request.
		if (Runtime.RuntimeServices.EqualityOperator(popType, "Deify"))
		{
			ClickLayer.NowClickLayer = 3;
			if (null == c_Deifypop)
			{
				Transform deifyTipPop = (Transform)UnityEngine.Object.Instantiate(Viewer.DeifyTipPop);
				deifyTipPop.parent = Viewer.transform;
				c_Deifypop = new C_StrengthenPop();
				c_Deifypop.Build(Msger, ((Component)deifyTipPop).gameObject, ((Component)this).transform);
			}
			c_Deifypop.Show(1);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(popType, "StrengthenShow") || Runtime.RuntimeServices.EqualityOperator(popType, "CopperShow"))
		{
			if (null == c_instructionPop)
			{
				Transform instructionTipPop = (Transform)UnityEngine.Object.Instantiate(Viewer.InstructionTipPop);
				instructionTipPop.parent = Viewer.transform;
				c_instructionPop = new C_StrengthenInstructionPop();
				c_instructionPop.Build(Msger, ((Component)instructionTipPop).gameObject, ((Component)this).transform);
			}
			// StrengthenShow shows page 1 of the instruction popup and CopperShow shows page 2.
			if (Runtime.RuntimeServices.EqualityOperator("StrengthenShow", Reflect.field((object)dynamicObject, "Type")))
			{
				c_instructionPop.Show(1);
			}
			else
			{
				c_instructionPop.Show(2);
			}
		}
		else if (Runtime.RuntimeServices.EqualityOperator(popType, "Coolingshow"))
		{
			ClickLayer.NowClickLayer = 3;
			if (null == c_strengthenCoolingPop)
			{
				Transform coolingPop = (Transform)UnityEngine.Object.Instantiate(Viewer.StrengthenCoolingPop);
				coolingPop.parent = Viewer.transform;
				c_strengthenCoolingPop = new C_StrengthenCoolingPop();
				c_strengthenCoolingPop.Build(Msger, ((Component)coolingPop).gameObject, ((Component)this).transform);
			}
			c_strengthenCoolingPop.Show(1);
			// Passes the whole EventParam object, from which SetContents reads Des.
			c_strengthenCoolingPop.SetContents(Reflect.field((object)e.data, "EventParam"));
		}
	}

	/// <summary>
	/// Shows a result animation from EventParam: IsDeify and IsSuccess choose the animation, and
	/// ResultStr supplies the success text. A success with a null ResultStr shows nothing. On
	/// failure a new C_DeifyFail or C_StrengthenFail is built every time, while the success popup
	/// is kept and refilled.
	/// </summary>
	private void refineResult(object _param)
	{
		var val = _param;
		object obj = Reflect.field(val, "ResultStr");
		if (!(obj is string))
		{
			obj = Runtime.RuntimeServices.Coerce(obj, typeof(string));
		}
		string text = (string)obj;
		if (Runtime.RuntimeServices.ToBool(Reflect.field(val, "IsDeify")))
		{
			if (Runtime.RuntimeServices.ToBool(Reflect.field(val, "IsSuccess")))
			{
				if (text != null)
				{
					if (null == c_strengthenSuccess)
					{
						c_strengthenSuccess = new C_StrengthenSucceed();
						((ControlBase)c_strengthenSuccess).Build();
					}
					c_strengthenSuccess.setTextAll(text);
					c_strengthenSuccess.AnimaPlay();
				}
			}
			else
			{
				c_deifyFail = new C_DeifyFail();
				((ControlBase)c_deifyFail).Build();
				c_deifyFail.AnimaPlay();
			}
		}
		else if (Runtime.RuntimeServices.ToBool(Reflect.field(val, "IsSuccess")))
		{
			if (text != null)
			{
				if (null == c_strengthenSuccess)
				{
					c_strengthenSuccess = new C_StrengthenSucceed();
					((ControlBase)c_strengthenSuccess).Build();
				}
				c_strengthenSuccess.setTextAll(text);
				c_strengthenSuccess.AnimaPlay();
			}
		}
		else
		{
			c_strengthenFail = new C_StrengthenFail();
			((ControlBase)c_strengthenFail).Build();
			c_strengthenFail.AnimaPlay();
		}
	}

	/// <summary>
	/// Dispatches on EventThingsName, and other names are ignored. PropInit and PropRefresh both
	/// refill the panel through strengthenInit, but only PropInit resets the click layer to 2.
	/// </summary>
	private void on_HxStrengthenAccept(Notification e)
	{
		object thingsName = Reflect.field((object)e.data, "EventThingsName");
		if (Runtime.RuntimeServices.EqualityOperator(thingsName, "PropInit"))
		{
			ClickLayer.NowClickLayer = 2;
			object initParam = Reflect.field((object)e.data, "EventParam");
			if (!(initParam is DynamicObject))
			{
				initParam = Runtime.RuntimeServices.Coerce(initParam, typeof(DynamicObject));
			}
			strengthenInit((DynamicObject)initParam);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(thingsName, "PropRefresh"))
		{
			object refreshParam = Reflect.field((object)e.data, "EventParam");
			if (!(refreshParam is DynamicObject))
			{
				refreshParam = Runtime.RuntimeServices.Coerce(refreshParam, typeof(DynamicObject));
			}
			strengthenInit((DynamicObject)refreshParam);
		}
		else if (Runtime.RuntimeServices.EqualityOperator(thingsName, "CoolingTime"))
		{
			strengthenRefeshCoolingTime(Reflect.field((object)e.data, "EventParam"));
		}
		else if (Runtime.RuntimeServices.EqualityOperator(thingsName, "RefineResult"))
		{
			refineResult(Reflect.field((object)e.data, "EventParam"));
		}
	}

	/// <summary>
	/// All buttons report to this one handler, so the sender is found by comparing e.data with each
	/// button's gameObject; the first match wins.
	/// </summary>
	private void on_release(Notification e)
	{
		if (Runtime.RuntimeServices.EqualityOperator(Viewer.HideBtn.gameObject, e.data))
		{
			sendMessage(goldFlag, "StrengthenFrame", "Hide");
		}
		else if (Runtime.RuntimeServices.EqualityOperator(Viewer.StrengthenOneceBtn.gameObject, e.data))
		{
			// Gold and Num are rewritten on every click, so the request carries the current
			// checkbox and count even if a deify confirmation stored other values earlier.
			Reflect.setField((object)HxStrengthen_p, "Gold", goldFlag);
			Reflect.setField((object)HxStrengthen_p, "Num", 1);
			// isDeify, set by the last strengthenInit, decides which request name is sent.
			if (isDeify)
			{
				sendMessage(HxStrengthen_p, "UIStrengthenFrameRight", "Deify");
			}
			else
			{
				sendMessage(HxStrengthen_p, "UIStrengthenFrameRight", "Strengthen");
			}
		}
		else if (Runtime.RuntimeServices.EqualityOperator(Viewer.StrengthenTenTimesBtn.gameObject, e.data))
		{
			Reflect.setField((object)HxStrengthen_p, "Gold", goldFlag);
			Reflect.setField((object)HxStrengthen_p, "Num", 10);
			if (isDeify)
			{
				sendMessage(HxStrengthen_p, "UIStrengthenFrameRight", "Deify");
			}
			else
			{
				sendMessage(HxStrengthen_p, "UIStrengthenFrameRight", "Strengthen");
			}
		}
		else if (Runtime.RuntimeServices.EqualityOperator(Viewer.ClearCoolingTimeBtn.gameObject, e.data))
		{
			// This only asks for a popup. Its Type comes back through
			// on_HxStrengthenInstructShowClose, which builds and shows the popup.
			sendMessage("Coolingshow", "UIStrengthenFrameRight", "Instruct");
		}
		else if (Runtime.RuntimeServices.EqualityOperator(Viewer.GetCopperInstructionBtn.gameObject, e.data))
		{
			// Raised here because the instruction branch of on_HxStrengthenInstructShowClose does
			// not set the click layer itself.
			ClickLayer.NowClickLayer = 3;
			sendMessage("StrengthenShow", "UIStrengthenFrameRight", "Instruct");
		}
		else if (Runtime.RuntimeServices.EqualityOperator(Viewer.StrengthenInstructionBtn.gameObject, e.data))
		{
			ClickLayer.NowClickLayer = 3;
			sendMessage("CopperShow", "UIStrengthenFrameRight", "Instruct");
		}
		else if (Runtime.RuntimeServices.EqualityOperator(Viewer.UseGoldCheckBtn.gameObject, e.data))
		{
			setUseGoldBtnStatus();
		}
	}

	/// <summary>
	/// Each null check covers a popup that was never opened, since all three controllers are
	/// created only on demand.
	/// </summary>
	public virtual void Destroy()
	{
		if (null != c_strengthenSuccess)
		{
			((ControlBase)c_strengthenSuccess).Destroy();
		}
		if (null != c_Deifypop)
		{
			((ControlBase)c_Deifypop).Destroy();
		}
		if (null != c_instructionPop)
		{
			((ControlBase)c_instructionPop).Destroy();
		}
	}

	/// <summary>
	/// Flips the checkbox renderer and then copies its state into goldFlag, so the flag and the
	/// display cannot drift apart.
	/// </summary>
	private void setUseGoldBtnStatus()
	{
		if (Viewer.UseGoldSelectedObj.renderer.enabled)
		{
			Viewer.UseGoldSelectedObj.renderer.enabled = false;
		}
		else
		{
			Viewer.UseGoldSelectedObj.renderer.enabled = true;
		}
		goldFlag = Viewer.UseGoldSelectedObj.renderer.enabled;
	}

	/// <summary>
	/// Fills every panel field from the equipment data object and decides which requests the two
	/// strengthen buttons will send.
	/// </summary>
	private void strengthenInit(DynamicObject _v)
	{
		var v = _v;
		// A Fight value that converts to false, such as 0, leaves the combat text empty instead of
		// showing it.
		if (Runtime.RuntimeServices.ToBool(Reflect.field(v, "Fight")))
		{
			Viewer.CombatEffectivenessText.text = Runtime.RuntimeServices.op_Addition(string.Empty, Reflect.field(v, "Fight"));
		}
		else
		{
			Viewer.CombatEffectivenessText.text = string.Empty;
		}
		// Goldselect is optional. When it is absent, the user's current checkbox state and
		// goldFlag are kept.
		if (Reflect.hasField(v, "Goldselect"))
		{
			if (Runtime.RuntimeServices.ToBool(Reflect.field(v, "Goldselect")))
			{
				goldFlag = true;
				Viewer.UseGoldSelectedObj.renderer.enabled = true;
			}
			else
			{
				goldFlag = false;
				Viewer.UseGoldSelectedObj.renderer.enabled = false;
			}
		}
		// HeadPoint X and Y are copied to the sprite's SpriteX and SpriteY before set_mesh_uv is
		// called to apply them.
		object headPoint = Reflect.field(v, "HeadPoint");
		if (!(headPoint is DynamicObject))
		{
			headPoint = Runtime.RuntimeServices.Coerce(headPoint, typeof(DynamicObject));
		}
		DynamicObject dynamicObject = (DynamicObject)headPoint;
		Viewer.BmpSpriteMeshUV.SpriteX = Runtime.RuntimeServices.UnboxSingle(Reflect.field((object)dynamicObject, "X"));
		Viewer.BmpSpriteMeshUV.SpriteY = Runtime.RuntimeServices.UnboxSingle(Reflect.field((object)dynamicObject, "Y"));
		Viewer.BmpSpriteMeshUV.set_mesh_uv();
		bool btnsEnabled;
		int btnLabelSet;
		// A level of 0 empties the level text and moves its object to world z -1100, the value
		// this code also uses when hiding the panel. A nonzero level shows a yellow +level at
		// local z 2.
		if (Runtime.RuntimeServices.ToBool(Reflect.field(v, "StrengthenLevel")))
		{
			Viewer.StrengthenLevelText.text = ColorFont.getColorText("#ffff00", Runtime.RuntimeServices.op_Addition("+", Reflect.field(v, "StrengthenLevel")));
			Vector3 levelObjLocalPos = Viewer.StrengthenLevelObj.localPosition;
			levelObjLocalPos.z = 2;
			Viewer.StrengthenLevelObj.localPosition = levelObjLocalPos;
		}
		else
		{
			Viewer.StrengthenLevelText.text = string.Empty;
			Vector3 levelObjPos = Viewer.StrengthenLevelObj.position;
			levelObjPos.z = -1100;
			Viewer.StrengthenLevelObj.position = levelObjPos;
		}
		// Both values are truncated to int, and a level above MaxLevel replaces the yellow text
		// with red. Example: MaxLevel 10 with level 12 gives a red +12, while 10 with 10 stays
		// yellow.
		if (Std.@int(Runtime.RuntimeServices.UnboxDouble(Reflect.field(v, "MaxLevel"))) < Std.@int(Runtime.RuntimeServices.UnboxDouble(Reflect.field(v, "StrengthenLevel"))))
		{
			Viewer.StrengthenLevelText.text = ColorFont.getColorText("#ff0000", Runtime.RuntimeServices.op_Addition("+", Reflect.field(v, "StrengthenLevel")));
		}
		Viewer.EquipTypeText.text = ColorFont.getColorText("#ffffff", Runtime.RuntimeServices.op_Addition(string.Empty, Reflect.field(v, "EType")));
		Viewer.EquipLevelText.text = ColorFont.getColorText("#f2f1a7", Runtime.RuntimeServices.op_Addition(string.Empty, Reflect.field(v, "EquipLevel")));
		object nameColor = Reflect.field(v, "Color");
		if (!(nameColor is string))
		{
			nameColor = Runtime.RuntimeServices.Coerce(nameColor, typeof(string));
		}
		// Name and level are joined as name(+level), so level 3 yields name(+3), colored by the
		// Color quality.
		Viewer.EquipNameText.text = ColorFont.getColorTextByQuality((string)nameColor, Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition(Reflect.field(v, "Name"), "(+"), Reflect.field(v, "StrengthenLevel")), ")"));
		object qualityColor = Reflect.field(v, "Color");
		if (!(qualityColor is string))
		{
			qualityColor = Runtime.RuntimeServices.Coerce(qualityColor, typeof(string));
		}
		Viewer.EquipQualutyText.text = ColorFont.getColorTextByQuality((string)qualityColor, Runtime.RuntimeServices.op_Addition(string.Empty, Reflect.field(v, "Quality")));
		Viewer.EquipMaxLevelText.text = ColorFont.getColorText("#f2f1a7", Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition("最多可强化到", Reflect.field(v, "MaxLevel")), "级"));
		// maxflag and maxmyth are compared with true rather than converted, so only a true value
		// appends the red suffix.
		string colorText = Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition("<s:0.042><c:ffffff>", Reflect.field(v, "StrengthenLevel")), "级");
		if (Runtime.RuntimeServices.EqualityOperator(Reflect.field(v, "maxflag"), true))
		{
			colorText = Runtime.RuntimeServices.op_Addition(colorText, "<c:ff0000>(已经最大强化等级)");
		}
		Viewer.EquipStrengthenLevelColorFont.change_text(colorText);
		colorText = Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition("<s:0.042><c:ffffff>", Reflect.field(v, "deifyLevel")), "级");
		if (Runtime.RuntimeServices.EqualityOperator(Reflect.field(v, "maxmyth"), true))
		{
			colorText = Runtime.RuntimeServices.op_Addition(colorText, "<c:ff0000>(已经最大魔化等级)");
		}
		Viewer.EquipDeifyLevelColorFont.change_text(colorText);
		colorText = Runtime.RuntimeServices.op_Addition("<s:0.048><c:ffffff>", Reflect.field(v, "Property"));
		Viewer.EquipPropertyColorFont.change_text(colorText);
		colorText = Runtime.RuntimeServices.op_Addition("<s:0.048><c:ffffff>", Reflect.field(v, "StrengthenProperty"));
		Viewer.EquipStrengthenPropertyColorFont.change_text(colorText);
		Viewer.SellPriceText.text = ColorFont.getColorText("#ffffff", Runtime.RuntimeServices.op_Addition(string.Empty, Reflect.field(v, "SellPrice")));
		// The price icon's x is set to the text's x plus its rendered width, so the icon follows
		// the text: text at 2.0 with width 0.5 puts the icon at 2.5.
		float priceTextRight = ((Component)Viewer.SellPriceText).transform.position.x + ((Component)((Component)Viewer.SellPriceText).transform).renderer.bounds.size.x;
		Vector3 priceIconPos = Viewer.SellPriceBmp.position;
		priceIconPos.x = priceTextRight;
		Viewer.SellPriceBmp.position = priceIconPos;
		Viewer.SuccessRateText.text = ColorFont.getColorText("#ffff00", Runtime.RuntimeServices.op_Addition(Runtime.RuntimeServices.op_Addition(string.Empty, Reflect.field(v, "Successrate")), "%"));
		// Id and IsCanDeify are kept on the shared request for the next strengthen or deify send.
		Reflect.setField((object)HxStrengthen_p, "IsCanDeify", Reflect.field(v, "IsCanDeify"));
		Reflect.setField((object)HxStrengthen_p, "Id", Reflect.field(v, "Id"));
		// Defaults are the strengthen cost text, disabled buttons and strengthen labels; the
		// branches below override them.
		colorText = "<s:0.048><c:ffffff>花费<c:ffffff>1<c:f3cd6b>钻石<c:ffffff>100%<c:f3cd6b>强化成功";
		btnsEnabled = false;
		btnLabelSet = 1;
		// There are four outcomes. Not at max enables the strengthen buttons and clears isDeify.
		// Max without IsCanDeify disables them with strengthen labels. Max with IsCanDeify and
		// maxmyth disables them with deify labels. Max with IsCanDeify but not maxmyth sets
		// isDeify and enables the deify labels. The deify cost text is used whenever IsCanDeify
		// holds at max.
		if (Runtime.RuntimeServices.EqualityOperator(Reflect.field(v, "maxflag"), true))
		{
			btnsEnabled = false;
			btnLabelSet = 2;
			if (!Runtime.RuntimeServices.ToBool(Reflect.field(v, "IsCanDeify")))
			{
				btnsEnabled = false;
				btnLabelSet = 1;
			}
			else
			{
				if (Runtime.RuntimeServices.EqualityOperator(Reflect.field(v, "maxmyth"), true))
				{
					btnsEnabled = false;
					btnLabelSet = 2;
				}
				else
				{
					isDeify = true;
					btnsEnabled = true;
					btnLabelSet = 2;
				}
				colorText = "<s:0.048><c:ffffff>花费<c:ffffff>10<c:f3cd6b>钻石<c:ffffff>100%<c:f3cd6b>魔化成功";
			}
		}
		else
		{
			btnsEnabled = true;
			btnLabelSet = 1;
			isDeify = false;
		}
		Viewer.UseGoldColorFont.change_text(colorText);
		// btnLabelSet 1 picks the strengthen labels and 2 the deify labels.
		if (1 == btnLabelSet)
		{
			setStrengthenBtnStatus(btnsEnabled, strength_arr);
		}
		else
		{
			setStrengthenBtnStatus(btnsEnabled, deify_arr);
		}
	}

	/// <summary>
	/// Disabled buttons share the tile at 838,284 and get click layer 0. Enabled buttons get
	/// separate tiles and click layer 2, the panel's own layer. Index 1 of str labels the ten-times
	/// button and index 0 the single one; only the enabled ten-times label changes color.
	/// </summary>
	private void setStrengthenBtnStatus(bool flag, string[] str)
	{
		if (!flag)
		{
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.StrengthenTenTimesObj, 838, 284);
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.StrengthenOneceObj, 838, 284);
			Viewer.StrengthenTenTimesBtn.MyClickLayer = 0;
			Viewer.StrengthenOneceBtn.MyClickLayer = 0;
			Viewer.StrengthenTenTimesText.text = ColorFont.getColorText("#ffffff", str[1]);
			Viewer.StrengthenTenTimesBgText.text = ColorFont.getColorText("#401003", str[1]);
			Viewer.StrengthenOneceText.text = ColorFont.getColorText("#ffffff", str[0]);
			Viewer.StrengthenOneceBgText.text = ColorFont.getColorText("#401003", str[0]);
		}
		else
		{
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.StrengthenTenTimesObj, 837, 213);
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.StrengthenOneceObj, 837, 71);
			Viewer.StrengthenTenTimesBtn.MyClickLayer = 2;
			Viewer.StrengthenOneceBtn.MyClickLayer = 2;
			Viewer.StrengthenTenTimesText.text = ColorFont.getColorText("#ffff03", str[1]);
			Viewer.StrengthenTenTimesBgText.text = ColorFont.getColorText("#401003", str[1]);
			Viewer.StrengthenOneceText.text = ColorFont.getColorText("#ffffff", str[0]);
			Viewer.StrengthenOneceBgText.text = ColorFont.getColorText("#401003", str[0]);
		}
	}

	/// <summary>
	/// Exactly 00:00:00 clears the text and moves the clear-cooling button to world z -1100. Any
	/// other value is shown after the prefix, and the button returns to local z 1.
	/// </summary>
	private void strengthenRefeshCoolingTime(object _param)
	{
		if (Runtime.RuntimeServices.EqualityOperator("00:00:00", _param))
		{
			Viewer.CoolingText.text = string.Empty;
			Vector3 clearBtnPos = Viewer.ClearCoolingTimeBtn.transform.position;
			clearBtnPos.z = -1100f;
			Viewer.ClearCoolingTimeBtn.transform.position = clearBtnPos;
		}
		else
		{
			Viewer.CoolingText.text = ColorFont.getColorText("#ffffff", Runtime.RuntimeServices.op_Addition("冷却时间：", _param));
			Vector3 clearBtnLocalPos = Viewer.ClearCoolingTimeBtn.transform.localPosition;
			clearBtnLocalPos.z = 1;
			Viewer.ClearCoolingTimeBtn.transform.localPosition = clearBtnLocalPos;
		}
	}

	/// <summary>
	/// Wraps a request as a click event from node Strengthen, with _from and _thingsName naming the
	/// target and the action. It is posted as main_on_event on the default center, not on Msger.
	/// </summary>
	private void sendMessage(object _param, string _from, string _thingsName)
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField((object)dynamicObject, "EventType", "click");
		Reflect.setField((object)dynamicObject, "EventNode", "Strengthen");
		Reflect.setField((object)dynamicObject, "EventFrom", _from);
		Reflect.setField((object)dynamicObject, "EventThingsName", _thingsName);
		Reflect.setField((object)dynamicObject, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}

	/// <summary>
	/// Only Hide is handled. The click layer drops to 1 and the view moves to z -1100, then
	/// bagStrengthenPopHide notifies listeners on Msger.
	/// </summary>
	private void on_HxStrengthenFrameShowClose(Notification e)
	{
		object obj = Reflect.field((object)e.data, "EventThingsName");
		if (Runtime.RuntimeServices.EqualityOperator(obj, "Hide"))
		{
			ClickLayer.NowClickLayer = 1;
			Vector3 viewPos = Viewer.transform.position;
			viewPos.z = -1100;
			Viewer.transform.position = viewPos;
			Msger.PostNotification(this, "bagStrengthenPopHide", null);
		}
	}

	/// <summary>
	/// Restores what the Hide path changes, setting local z 4 and click layer 2 just as init does.
	/// </summary>
	public virtual void Show()
	{
		Vector3 viewLocalPos = Viewer.transform.localPosition;
		viewLocalPos.z = 4;
		Viewer.transform.localPosition = viewLocalPos;
		ClickLayer.NowClickLayer = 2;
	}
}
