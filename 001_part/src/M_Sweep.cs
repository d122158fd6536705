/*
 * Drives a sweep panel in a Unity scene. It wires the panel's buttons to on_release, which packs
 * each click into a dynamic event object and posts it as "main_on_event" on the default
 * NotificationCenter. It also answers the "on_HxSweepInfo", "on_HxSystemTipShow" and
 * "on_HxSweepShowClose" notifications by updating the view. An Init message loads the sweep list,
 * manual counts and cooldown, builds one row per entry under TransparentBg and selects the first
 * row, while a category message reuses the existing rows through Create_Item. IteamArr holds the
 * current list and selectData the selected entry; clicks and setSelectNum read both back, and
 * Update redraws the cooldown at most once per 1000 timestamp units.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class M_Sweep : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Supplies the HashMap of named panel parts and the NewItem template that the rows are cloned
	/// from; every view lookup in this class goes through it.
	/// </summary>
	public V_Sweep Viewer;

	/// <summary>
	/// Local channel: setSelectNum listens on it, Create_Item posts "initItemContent" on it, and it
	/// is handed to every C_SweepItem and to C_AllInfoRightUp.
	/// </summary>
	public NotificationCenter Msger;

	/// <summary>
	/// Reassigned for each row that is created, so it only refers to the builder of the most recent
	/// row.
	/// </summary>
	private C_SweepItem C_SweepItem;

	private C_AllInfoRightUp c_AllInfoRightUp;

	private UnityEngine.Transform[] Type_button_trans;

	private UnityEngine.Material[] textMaterials;

	private UnityEngine.GameObject SweepBtn;

	private UnityEngine.GameObject SweepTenBtn;

	private UnityEngine.GameObject SweepResultObj;

	/// <summary>
	/// Current sweep list exactly as received, coerced to Array on every read. Its entries are
	/// dynamic objects carrying fields such as difficulty, node, manualNums, id and icon.
	/// </summary>
	private object IteamArr;

	private object IteamArrCopy;

	private int pages;

	private int currentPage = 1;

	/// <summary>
	/// Parallel to EquipBtnName: index i names the button key and i its label. _vnum,
	/// change_num_int and HxSweep_Type_Button all use that same index, 0 to 6.
	/// </summary>
	private string[] EquipBtn;

	private string[] EquipBtnName;

	/// <summary>
	/// Entry behind the highlighted row, or null when nothing is selected; only
	/// game_set_figure_select writes it.
	/// </summary>
	private haxe.lang.DynamicObject selectData;

	private UnityEngine.Transform NewItem;

	private UnityEngine.Transform slipObj;

	private float PageHigh = 4.023761f;

	private int pageNum = 5;

	/// <summary>
	/// Id of the entry shown in the right pane, sent with a CheckInfo click.
	/// </summary>
	private object SendId;

	/// <summary>
	/// Toggled by HookBg and sent as the parameter of a TipSure click.
	/// </summary>
	private bool IsShowTip;

	/// <summary>
	/// Kept raw, as received, and turned into the "current/max" text and the progress ratio by
	/// set_manua_change.
	/// </summary>
	private object ManualNum;

	/// <summary>
	/// Row transforms in row order, so a list index is also a row index; Create_Item reuses them
	/// and only clones rows beyond their count.
	/// </summary>
	private System.Collections.ArrayList AllItems;

	private object MaxManualNums;

	/// <summary>
	/// Same units as HxDate.timestamp_utc, counted from TagTime.
	/// </summary>
	private double CoolTime;

	private double TagTime;

	private double CountdownTimer;

	private GuiButton SweepBtnJs;

	private GuiButton SweepTenBtnJs;

	private object SweepResultJs;

	/// <summary>
	/// nowTime and nextTime throttle Update's redraw; Awake sets nextTime to -1 so the first
	/// qualifying frame always redraws.
	/// </summary>
	private double nowTime;

	private double nextTime;

	/// <summary>
	/// Index of the highlighted category button, 0 to 6, matching EquipBtn.
	/// </summary>
	public int _vnum;

	/// <summary>
	/// x scale that ProArea gets when the ratio in set_progess is 1.
	/// </summary>
	private double totalNums = 2.042714f;

	private double progessWidth = 126;

	private double _progessWidth = 3;

	public M_Sweep()
	{
		EquipBtn = new string[]
		{
			"EquipBtn1",
			"EquipBtn2",
			"EquipBtn3",
			"EquipBtn4",
			"EquipBtn5",
			"EquipBtn6",
			"EquipBtn7"
		};
		EquipBtnName = new string[]
		{
			"披风",
			"饰品",
			"武器",
			"霸气丹",
			"靴子",
			"腰带",
			"衣服"
		};
	}

	public virtual void Start()
	{
		AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
		// Msger delivers a row index through "setSelectNum"; see setSelectNum.
		Msger.AddObserver(this, "setSelectNum");
		initBtn();
	}

	private void initBtn()
	{
		// Bound 7 matches the length of EquipBtn.
		for (int i = 0; i < 7; i++)
		{
			Viewer.HashMap[EquipBtn[i]].Button.AddObserver(this, "on_release");
		}
		// Cached template that Create_AllItem and Create_Item clone.
		NewItem = Viewer.NewItem;
		Viewer.HashMap["SweepBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["SweepTen"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["ItemPic"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["SweepHide"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["CoolDown"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["TipSure"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["TipCancel"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["TipClose"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["HookBg"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["ResultSure"].Button.AddObserver(this, "on_release");
		// Torn down again by Sweep_Destroy when the panel hides.
		c_AllInfoRightUp = new C_AllInfoRightUp();
		c_AllInfoRightUp.Build(Msger, 5, 1, 0);
	}

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSweepInfo");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSystemTipShow");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxSweepShowClose");
		// Starting nextTime at -1 makes nowTime - nextTime at least 1000 on the first window-10
		// frame, so the countdown is drawn at once.
		nowTime = 0;
		nextTime = -1;
	}

	public virtual void on_release(Notification e)
	{
		haxe.lang.DynamicObject evt = new haxe.lang.DynamicObject();
		// Filled only by the two sweep branches, which copy the selected entry into it.
		haxe.lang.DynamicObject param = new haxe.lang.DynamicObject();
		Reflect.setField(evt, "EventType", "click");
		Reflect.setField(evt, "EventNode", "Sweep");
		Reflect.setField(evt, "EventFrom", "UISweep");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["EquipBtn1"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "Cloak");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["EquipBtn2"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "Ornaments");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["EquipBtn3"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "Weapons");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["EquipBtn4"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "StoneStars");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["EquipBtn5"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "Boots");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["EquipBtn6"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "Belt");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["EquipBtn7"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "Clothes");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["SweepBtn"].GameObj))
		{
			// selectData is null after game_set_figure_select(-1), for example when the list is
			// empty; then a tip text is posted instead of a sweep request.
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(selectData, null))
			{
				Reflect.setField(evt, "EventThingsName", "Sweep");
				Reflect.setField(param, "difficulty", Reflect.field(selectData, "difficulty"));
				Reflect.setField(param, "node", Reflect.field(selectData, "node"));
				// The request field "manual" takes the entry's "manualNums" value.
				Reflect.setField(param, "manual", Reflect.field(selectData, "manualNums"));
				Reflect.setField(evt, "EventParam", param);
			}
			else
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.05><c:ffff00>当前没有可供扫荡的物品");
			}
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["SweepTen"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "SweepTen");
			Reflect.setField(param, "difficulty", Reflect.field(selectData, "difficulty"));
			Reflect.setField(param, "node", Reflect.field(selectData, "node"));
			Reflect.setField(param, "manual", Reflect.field(selectData, "manualNums"));
			Reflect.setField(evt, "EventParam", param);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["ItemPic"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "CheckInfo");
			Reflect.setField(evt, "EventParam", SendId);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["SweepHide"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "Hide");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["CoolDown"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "SweepCool");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["TipSure"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "Sure");
			Reflect.setField(evt, "EventFrom", "UISystemTip");
			Reflect.setField(evt, "EventParam", IsShowTip);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["TipCancel"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "Hide");
			Reflect.setField(evt, "EventFrom", "UISystemTip");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["TipClose"].GameObj))
		{
			Reflect.setField(evt, "EventThingsName", "Hide");
			Reflect.setField(evt, "EventFrom", "UISystemTip");
			Reflect.setField(evt, "EventParam", null);
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["HookBg"].GameObj))
		{
			IsShowTip = !IsShowTip;
			Viewer.HashMap["TipHook"].GameObj.renderer.enabled = IsShowTip;
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["ResultSure"].GameObj))
		{
			UnityEngine.Vector3 resultPos = Viewer.HashMap["Result"].GameObj.transform.localPosition;
			resultPos.x = -50;
			Viewer.HashMap["Result"].GameObj.transform.localPosition = resultPos;
			SweepResultBtnState(1);
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", evt);
	}

	public virtual void Update()
	{
		if (Und3WindowId.Get_WIN_id() == 10)
		{
			// Remaining cooldown is counted from TagTime, the moment of the last sweep-info
			// message that brought a coolTime, not from when the cooldown began. For example, CoolTime 90000, TagTime
			// 1000000 and a current timestamp of 1030000 leave 60000, which shows as 00:01:00.
			CountdownTimer = CoolTime + TagTime - HxDate.timestamp_utc;
			nowTime = HxDate.timestamp_utc;
			// Redraws only once at least 1000 has passed since the last redraw: with nextTime
			// 5000, a frame at 5600 is skipped and one at 6000 redraws.
			if (!(nowTime - nextTime < 1000))
			{
				nextTime = nowTime;
				// Zero or negative remaining time shows 00:00:00 and moves CoolDown's parent to y
				// -20 through set_gameobject_show_hide.
				if (!(CountdownTimer > 0))
				{
					set_gameobject_text_contents(Viewer.HashMap["DownTime"].text, "00:00:00", string.Empty);
					set_gameobject_show_hide(Viewer.HashMap["CoolDown"].GameObj, false);
				}
				else
				{
					set_gameobject_show_hide(Viewer.HashMap["CoolDown"].GameObj, true);
					// Above 3600000 the text is colored Red, otherwise Green; 3600001 is red and
					// exactly 3600000 is green.
					if (!(CountdownTimer <= 3600000))
					{
						set_gameobject_text_contents(Viewer.HashMap["DownTime"].text, HxDate.time_to_string_format(CountdownTimer, "HH:mm:ss"), "Red");
					}
					else
					{
						set_gameobject_text_contents(Viewer.HashMap["DownTime"].text, HxDate.time_to_string_format(CountdownTimer, "HH:mm:ss"), "Green");
					}
				}
			}
		}
	}

	public virtual void on_HxSystemTipShow(Notification e)
	{
		// With CoolTime 0, the next Update computes TagTime minus the current timestamp, which is
		// not positive because TagTime is an earlier timestamp, so the cooldown is hidden.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "SweepCool"))
		{
			CoolTime = 0;
		}
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Hide"))
		{
			ClickLayer.NowClickLayer = 1;
			UnityEngine.Vector3 tipPos = Viewer.HashMap["SystemTip"].GameObj.transform.localPosition;
			tipPos.x = -50;
			Viewer.HashMap["SystemTip"].GameObj.transform.localPosition = tipPos;
		}
	}

	public virtual void on_HxSweepInfo(Notification e)
	{
		// The Init and ResultInit messages, which bring a coolTime, restart the countdown base, so
		// CoolTime is measured from the latest of them.
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "ResultInit") || Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Init")) TagTime = HxDate.timestamp_utc;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "SystemTipInit"))
		{
			// Click layer 2 while the tip is up; on_HxSystemTipShow's Hide sets it back to 1.
			ClickLayer.NowClickLayer = 2;
			UnityEngine.Vector3 tipPos = Viewer.HashMap["SystemTip"].GameObj.transform.localPosition;
			tipPos.x = 25.63324f;
			Viewer.HashMap["SystemTip"].GameObj.transform.localPosition = tipPos;
			UnityEngine.TextMesh spendMoney = Viewer.HashMap["SpendMoney"].text;
			// The EventParam value, with the fixed suffix appended, becomes the cost text.
			spendMoney.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(e.data, "EventParam"), "钻石");
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "ResultInit"))
		{
			// Sets both sweep buttons and the global click layer to 2 while the result is shown;
			// ResultSure sets them back to 1.
			SweepResultBtnState(2);
			// The clone is neither parented nor kept by this class.
			UnityEngine.Object.Instantiate(Viewer.HashMap["SweepSucced"].GameObj.transform);
			object result = Reflect.field(e.data, "EventParam");
			ColorTextMain resultText = (ColorTextMain)Viewer.HashMap["ResultColorFont"].GameObj.GetComponent("ColorTextMain");
			object contents = Reflect.field(result, "contents");
			if (!(contents is string))
			{
				contents = Boo.Lang.Runtime.RuntimeServices.Coerce(contents, typeof(string));
			}
			resultText.change_text((string)contents);
			// The result's coolTime replaces CoolTime, and TagTime was reset above, so the
			// countdown restarts from this message.
			CoolTime = Boo.Lang.Runtime.RuntimeServices.UnboxDouble(Reflect.field(result, "coolTime"));
			ManualNum = Reflect.field(result, "manual");
			UnityEngine.Vector3 resultPos = Viewer.HashMap["Result"].GameObj.transform.localPosition;
			resultPos.x = -0.4694481f;
			Viewer.HashMap["Result"].GameObj.transform.localPosition = resultPos;
			// Redraws the manual text and bar with the new ManualNum; MaxManualNums still comes
			// from the last Init.
			set_manua_change();
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Init"))
		{
			new_sweep_init(e);
			// Init converts the typeInt code through change_num_int, while each category message
			// maps straight to the index of its button in EquipBtn.
			_vnum = change_num_int(Reflect.field(Reflect.field(e.data, "EventParam"), "typeInt"));
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Weapons"))
		{
			new_sweep_init(e);
			_vnum = 2;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Cloak"))
		{
			new_sweep_init(e);
			_vnum = 0;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Clothes"))
		{
			new_sweep_init(e);
			_vnum = 6;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Belt"))
		{
			new_sweep_init(e);
			_vnum = 5;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Ornaments"))
		{
			new_sweep_init(e);
			_vnum = 1;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Boots"))
		{
			new_sweep_init(e);
			_vnum = 4;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "StoneStars"))
		{
			new_sweep_init(e);
			_vnum = 3;
		}
		// Runs after every message, including SystemTipInit and ResultInit, re-highlighting
		// whatever _vnum holds.
		set_type_select_statu(_vnum);
	}

	public virtual int change_num_int(object type)
	{
		int result = 0;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(type, 1))
		{
			result = 2;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(type, 6))
		{
			result = 0;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(type, 2))
		{
			result = 6;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(type, 4))
		{
			result = 5;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(type, 3))
		{
			result = 1;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(type, 5))
		{
			result = 4;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(type, 903))
		{
			result = 3;
		}
		return result;
	}

	public virtual void set_type_select_statu(int _vnum)
	{
		for (int i = 0; i < 7; i++)
		{
			if (i == _vnum)
			{
				HxSweep_Type_Button(i, true);
			}
			else
			{
				HxSweep_Type_Button(i, false);
			}
		}
	}

	public virtual void set_manua_change()
	{
		string manualText = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(ManualNum, "/"), MaxManualNums);
		set_progess(Boo.Lang.Runtime.RuntimeServices.UnboxDouble(ManualNum), Boo.Lang.Runtime.RuntimeServices.UnboxDouble(MaxManualNums));
		set_gameobject_text_contents(Viewer.HashMap["AllManualText"].text, manualText, string.Empty);
		if (CoolTime == 0)
		{
			set_gameobject_show_hide(Viewer.HashMap["CoolDown"].GameObj, false);
		}
		else
		{
			set_gameobject_show_hide(Viewer.HashMap["CoolDown"].GameObj, true);
		}
	}

	public virtual void right_contents_show(haxe.lang.DynamicObject e)
	{
		UnityEngine.Transform itemPic = Viewer.HashMap["ItemPic"].GameObj.transform;
		UnityEngine.Vector3 picPos = itemPic.localPosition;
		picPos.y = 0.805975f;
		itemPic.localPosition = picPos;
		UnityEngine.Transform itemPicTag = Viewer.HashMap["ItemPicTag"].GameObj.transform;
		UnityEngine.Vector3 tagPos = itemPicTag.localPosition;
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(e, "sp")))
		{
			tagPos.z = 11;
		}
		else
		{
			tagPos.z = -30;
		}
		itemPicTag.localPosition = tagPos;
		// Kept for the CheckInfo click in on_release.
		SendId = Reflect.field(e, "id");
		object icon = Reflect.field(e, "icon");
		if (!(icon is haxe.lang.DynamicObject))
		{
			icon = Boo.Lang.Runtime.RuntimeServices.Coerce(icon, typeof(haxe.lang.DynamicObject));
		}
		pic_position_set(Viewer.HashMap["ItemPic"].GameObj, (haxe.lang.DynamicObject)icon);
		object itemName = Reflect.field(e, "itemName");
		if (!(itemName is string))
		{
			itemName = Boo.Lang.Runtime.RuntimeServices.Coerce(itemName, typeof(string));
		}
		object nameColor = Reflect.field(e, "nameColor");
		if (!(nameColor is string))
		{
			nameColor = Boo.Lang.Runtime.RuntimeServices.Coerce(nameColor, typeof(string));
		}
		set_gameobject_text_contents(Viewer.HashMap["ItemName"].text, (string)itemName, (string)nameColor);
		object probability = Reflect.field(e, "probability");
		if (!(probability is string))
		{
			probability = Boo.Lang.Runtime.RuntimeServices.Coerce(probability, typeof(string));
		}
		set_gameobject_text_contents(Viewer.HashMap["ProbabilityText"].text, (string)probability, string.Empty);
		// Appending an empty string turns the numeric fields into text without a color.
		set_gameobject_text_contents(Viewer.HashMap["ManualText"].text, Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(e, "manualNums"), string.Empty), string.Empty);
		set_gameobject_text_contents(Viewer.HashMap["BloodText"].text, Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(e, "bloodNums"), string.Empty), string.Empty);
		// costTimes is shown with a fixed suffix after it.
		set_gameobject_text_contents(Viewer.HashMap["SweepTime"].text, Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(e, "costTimes"), "分钟"), string.Empty);
	}

	public virtual void set_right_contents_null()
	{
		UnityEngine.Transform itemPic = Viewer.HashMap["ItemPic"].GameObj.transform;
		UnityEngine.Vector3 picPos = itemPic.localPosition;
		picPos.y = -30;
		itemPic.localPosition = picPos;
		set_gameobject_text_contents(Viewer.HashMap["ItemName"].text, string.Empty, string.Empty);
		set_gameobject_text_contents(Viewer.HashMap["ProbabilityText"].text, string.Empty, string.Empty);
		set_gameobject_text_contents(Viewer.HashMap["ManualText"].text, string.Empty, string.Empty);
		set_gameobject_text_contents(Viewer.HashMap["BloodText"].text, string.Empty, string.Empty);
		set_gameobject_text_contents(Viewer.HashMap["SweepTime"].text, string.Empty, string.Empty);
	}

	public virtual void HxSweep_Type_Button(int num, bool flag)
	{
		The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV)Viewer.HashMap[EquipBtn[num]].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		UnityEngine.TextMesh label = Viewer.HashMap[EquipBtn[num]].text;
		if (flag)
		{
			sprite.SpriteX = 280;
			sprite.SpriteY = 95;
			label.text = ColorFont.getColorText("#6c2e11", EquipBtnName[num]);
		}
		else
		{
			sprite.SpriteX = 281;
			sprite.SpriteY = 236;
			label.text = ColorFont.getColorText("#FFFF00", EquipBtnName[num]);
		}
		sprite.set_mesh_uv();
	}

	public virtual void game_set_figure_select(int num)
	{
		UnityEngine.GameObject selectBg = Viewer.HashMap["SelectBg"].GameObj;
		UnityEngine.Vector3 selectPos = selectBg.transform.localPosition;
		// -1 parks the highlight below view and clears the selection.
		if (num == -1)
		{
			selectPos.y = -100;
			selectData = null;
		}
		else
		{
			object list = IteamArr;
			if (!(list is Array))
			{
				list = Boo.Lang.Runtime.RuntimeServices.Coerce(list, typeof(Array));
			}
			object item = HxArray.getChildByIndex((Array)list, num);
			if (!(item is haxe.lang.DynamicObject))
			{
				item = Boo.Lang.Runtime.RuntimeServices.Coerce(item, typeof(haxe.lang.DynamicObject));
			}
			selectData = (haxe.lang.DynamicObject)item;
			// Highlight rows are 0.93991 apart, the same spacing the rows use: num 2 gives 2 *
			// 0.93991 + 0.2304813 = 2.1103013.
			selectPos.y = num * 0.93991f + 0.2304813f;
		}
		selectBg.transform.localPosition = selectPos;
	}

	public virtual int get_color_num(string ColorString)
	{
		int result = 0;
		if (ColorString == "Green")
		{
			result = 0;
		}
		else if (ColorString == "Blue")
		{
			result = 1;
		}
		else if (ColorString == "Purple")
		{
			result = 2;
		}
		else if (ColorString == "Orange")
		{
			result = 3;
		}
		else if (ColorString == "Red")
		{
			result = 4;
		}
		return result;
	}

	public virtual void set_gameobject_show_hide(UnityEngine.GameObject name_s, bool flag_s)
	{
		UnityEngine.Transform parent = name_s.transform.parent;
		UnityEngine.Vector3 parentPos = parent.localPosition;
		if (flag_s)
		{
			parentPos.y = 3.527768f;
		}
		else
		{
			parentPos.y = -20;
		}
		parent.localPosition = parentPos;
	}

	public virtual void set_progess(double cur_num, double total_num)
	{
		// Caps cur_num at total_num, so the ratio never exceeds 1. For 30 of 100 the ratio is 0.3
		// and scale.x becomes 2.042714 * 0.3 = 0.6128142.
		if (!(cur_num < total_num))
		{
			cur_num = total_num;
		}
		double ratio = cur_num / total_num;
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Sweep_progressBar_Area");
		UnityEngine.Transform proArea = Viewer.HashMap["ProArea"].GameObj.transform;
		UnityEngine.Vector3 scale = proArea.localScale;
		scale.x = (float)(totalNums * ratio);
		proArea.localScale = scale;
	}

	public virtual void new_sweep_init(Notification ev)
	{
		// Clears the highlight and selectData before the list is replaced.
		game_set_figure_select(-1);
		double count = 0;
		object param = Reflect.field(ev.data, "EventParam");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(ev.data, "EventThingsName"), "Init"))
		{
			// An Init message carries the list together with the counters and coolTime, and
			// Create_AllItem builds the rows anew.
			IteamArr = Reflect.field(param, "SweepList");
			ManualNum = Reflect.field(param, "manual");
			MaxManualNums = Reflect.field(param, "maxManual");
			CoolTime = Boo.Lang.Runtime.RuntimeServices.UnboxDouble(Reflect.field(param, "coolTime"));
			object list = IteamArr;
			if (!(list is Array))
			{
				list = Boo.Lang.Runtime.RuntimeServices.Coerce(list, typeof(Array));
			}
			count = HxArray.getLength((Array)list);
			set_manua_change();
			Create_AllItem(IteamArr, count);
			// The drag range grows with the row count: 5 rows give a y of 0.93991 * 5 = 4.69955.
			// The page position is reset before the new end edge is set.
			UnityEngine.Vector3 dragEdge = new UnityEngine.Vector3(0f, (float)(0.93991f * count), 0f);
			Set_Drag_Init();
			Set_Drag_nums(dragEdge);
		}
		else
		{
			// A category message's EventParam is the list itself, so rows are reused through
			// Create_Item and the counters and CoolTime keep their values.
			IteamArr = param;
			object list = IteamArr;
			if (!(list is Array))
			{
				list = Boo.Lang.Runtime.RuntimeServices.Coerce(list, typeof(Array));
			}
			count = HxArray.getLength((Array)list);
			Create_Item(IteamArr, count);
			UnityEngine.Vector3 dragEdge = new UnityEngine.Vector3(0f, (float)(0.93991f * count), 0f);
			Set_Drag_Init();
			Set_Drag_nums(dragEdge);
		}
		// A non-empty list shows its first entry and highlights row 0; an empty one clears the
		// selection and the right pane.
		if (!(count <= 0))
		{
			object list = IteamArr;
			if (!(list is Array))
			{
				list = Boo.Lang.Runtime.RuntimeServices.Coerce(list, typeof(Array));
			}
			object first = HxArray.getChildByIndex((Array)list, 0);
			if (!(first is haxe.lang.DynamicObject))
			{
				first = Boo.Lang.Runtime.RuntimeServices.Coerce(first, typeof(haxe.lang.DynamicObject));
			}
			right_contents_show((haxe.lang.DynamicObject)first);
			game_set_figure_select(0);
		}
		else
		{
			game_set_figure_select(-1);
			set_right_contents_null();
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "sweep_Info_Show_Area");
	}

	private void Set_Drag_nums(UnityEngine.Vector3 _v)
	{
		Slip slip = (Slip)Viewer.HashMap["TransparentBg"].GameObj.GetComponent("Slip");
		slip.set_end_edge_pos_dis(_v);
	}

	public virtual void Set_Drag_Init()
	{
		Slip slip = (Slip)Viewer.HashMap["TransparentBg"].GameObj.GetComponent("Slip");
		slip.reset_page_pos();
	}

	public virtual void Create_AllItem(object ev, double num)
	{
		AllItems = new System.Collections.ArrayList();
		for (int i = 0; i < num; i++)
		{
			object list = ev;
			if (!(ev is Array))
			{
				list = Boo.Lang.Runtime.RuntimeServices.Coerce(list, typeof(Array));
			}
			object itemData = HxArray.getChildByIndex((Array)list, i);
			UnityEngine.Transform item = null;
			UnityEngine.Transform existing = transform.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition("Sweep_middle/", "newItem"), i));
			if (existing == null)
			{
				item = (UnityEngine.Transform)UnityEngine.Object.Instantiate(NewItem);
				AllItems.Add(item);
				this.C_SweepItem = new C_SweepItem();
				object data = itemData;
				if (!(itemData is haxe.lang.DynamicObject))
				{
					data = Boo.Lang.Runtime.RuntimeServices.Coerce(data, typeof(haxe.lang.DynamicObject));
				}
				// Each builder gets its row index and the shared AllItems list.
				this.C_SweepItem.Build(Msger, item.gameObject, transform, Viewer.HashMap["TransparentBg"].GameObj, (haxe.lang.DynamicObject)data, i, AllItems);
			}
			else
			{
				item = existing;
			}
			item.parent = Viewer.HashMap["TransparentBg"].GameObj.transform;
			UnityEngine.Vector3 itemPos = item.localPosition;
			// Row i sits at y 0.93991 * i + 0.2302048: i = 3 gives 3.0499348. All rows share x
			// -2.654984 and z 5.
			itemPos.y = 0.93991f * i + 0.2302048f;
			itemPos.x = -2.654984f;
			itemPos.z = 5;
			item.localPosition = itemPos;
			// Naming the row this way lets a later call find it with transform.Find.
			item.name = Boo.Lang.Runtime.RuntimeServices.op_Addition("newItem", i);
		}
	}

	public virtual void set_gameobject_text_contents(UnityEngine.TextMesh TextMesh_p, string text_s, string color)
	{
		if (color != string.Empty)
		{
			TextMesh_p.text = ColorFont.getColorTextByQuality(color, text_s);
		}
		else
		{
			TextMesh_p.text = text_s;
		}
	}

	public virtual void pic_position_set(UnityEngine.GameObject GameObj, haxe.lang.DynamicObject p)
	{
		The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV)GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		sprite.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(p, "X"));
		sprite.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(p, "Y"));
		sprite.set_mesh_uv();
	}

	public virtual void Create_Item(object e, double num)
	{
		// Posted on Msger before rows are repositioned, carrying the new list.
		Msger.PostNotification(this, "initItemContent", e);
		for (int i = 0; i < AllItems.Count; i++)
		{
			UnityEngine.Transform item = AllItems[i] as UnityEngine.Transform;
			UnityEngine.Vector3 itemPos = item.localPosition;
			itemPos.y = 0.93991f * i + 0.2302048f;
			itemPos.x = -2.654984f;
			// Existing rows beyond the new count get z -50 instead of 5. With 4 rows and num 2,
			// rows 2 and 3 get z -50.
			if (i < num)
			{
				itemPos.z = 5;
			}
			else
			{
				itemPos.z = -50;
			}
			item.localPosition = itemPos;
		}
		// With 4 rows and num 6, rows 4 and 5 are cloned, built with their data, positioned and
		// named the same way Create_AllItem does.
		if (!(num <= AllItems.Count))
		{
			for (int i = AllItems.Count; i < num; i++)
			{
				object list = e;
				if (!(e is Array))
				{
					list = Boo.Lang.Runtime.RuntimeServices.Coerce(list, typeof(Array));
				}
				object itemData = HxArray.getChildByIndex((Array)list, i);
				UnityEngine.Transform item = (UnityEngine.Transform)UnityEngine.Object.Instantiate(NewItem);
				AllItems.Add(item);
				this.C_SweepItem = new C_SweepItem();
				object data = itemData;
				if (!(itemData is haxe.lang.DynamicObject))
				{
					data = Boo.Lang.Runtime.RuntimeServices.Coerce(data, typeof(haxe.lang.DynamicObject));
				}
				this.C_SweepItem.Build(Msger, item.gameObject, transform, Viewer.HashMap["TransparentBg"].GameObj, (haxe.lang.DynamicObject)data, i, AllItems);
				item.parent = Viewer.HashMap["TransparentBg"].GameObj.transform;
				UnityEngine.Vector3 itemPos = item.localPosition;
				itemPos.y = 0.93991f * i + 0.2302048f;
				itemPos.x = -2.654984f;
				itemPos.z = 5;
				item.localPosition = itemPos;
				item.name = Boo.Lang.Runtime.RuntimeServices.op_Addition("newItem", i);
			}
		}
	}

	public virtual void on_HxSweepShowClose(Notification e)
	{
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Show"))
		{
			ClickLayer.NowClickLayer = 1;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Hide"))
		{
			ClickLayer.NowClickLayer = 0;
			Sweep_Destroy();
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_Sweep");
		}
	}

	public virtual void setSelectNum(Notification e)
	{
		object index = e.data;
		object list = IteamArr;
		if (!(list is Array))
		{
			list = Boo.Lang.Runtime.RuntimeServices.Coerce(list, typeof(Array));
		}
		object item = HxArray.getChildByIndex((Array)list, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(index));
		if (!(item is haxe.lang.DynamicObject))
		{
			item = Boo.Lang.Runtime.RuntimeServices.Coerce(item, typeof(haxe.lang.DynamicObject));
		}
		right_contents_show((haxe.lang.DynamicObject)item);
		game_set_figure_select(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(index));
	}

	public virtual void Sweep_Destroy()
	{
		c_AllInfoRightUp.Destroy();
	}

	private void SweepResultBtnState(int n)
	{
		GuiButtonWithEvent button = (GuiButtonWithEvent)Viewer.HashMap["SweepBtn"].GameObj.GetComponent(typeof(GuiButtonWithEvent));
		button.MyClickLayer = n;
		button = (GuiButtonWithEvent)Viewer.HashMap["SweepTen"].GameObj.GetComponent(typeof(GuiButtonWithEvent));
		button.MyClickLayer = n;
		ClickLayer.NowClickLayer = n;
	}
}
