/*
 * Runs a nine-slot hero lineup screen. It builds a scrolling card list and one 3D doll per
 * occupied slot from dynamic data carried by notifications, and turns drag gestures into
 * "main_on_event" requests (LeftToRight, RightToLeft, RightToRight, Change_Yell_Words). Init must
 * run first: it subscribes the handlers by method name, caches the slot screen positions and
 * builds one C_Mugai per slot. peopleList and peopledollList are parallel per-slot arrays kept in
 * step by the two info handlers, and the drag handlers read them to choose an action. Answers from
 * the confirmation page return through on_EquipTips.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;



[Serializable]
public partial class M_BattleArray : MonoBehaviour
{
	public V_BattleArray Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Screen-space positions of Viewer.Points, computed once in Init through Cam3D; DragLogic
	/// measures drop distance against these to pick a slot.
	/// </summary>
	private Vector2[] points2dArr;
	/// <summary>
	/// Hero id per slot index 0..8, null when the slot is empty; it is compared by string equality
	/// in isHeroExist and in both drag handlers.
	/// </summary>
	private string[] peopleList;
	/// <summary>
	/// Number of occupied slots, recounted from zero by both info handlers. DragLogic equips a new
	/// hero directly only while this is below 5 and offers replacement when it equals 5.
	/// </summary>
	private int curTableNum;
	private int MaxEquipHeroNum;
	/// <summary>
	/// Default local position, rotation and scale applied to every doll; one model name gets its
	/// own y offset in place of dollPos.
	/// </summary>
	private Vector3 dollPos;
	private Vector3 dollRot;
	private Vector3 dollScale;
	private TinyUI UI;
	/// <summary>
	/// Doll per slot, parallel to peopleList; an entry is destroyed and set to null when its slot
	/// empties or changes hero.
	/// </summary>
	private C_PeopleDoll[] peopledollList;
	private C_AllInfoRightUp allInfoRightUp;
	/// <summary>
	/// Both tip flags start true in Init, and the matching "NeverTips" answer clears them. While a
	/// flag is true, drags open the confirmation page instead of acting at once.
	/// </summary>
	private bool isEquipTipsLeft;
	private bool isEquipTipsRight;
	/// <summary>
	/// The confirmation page opened by the most recent drag; on_EquipTips destroys it, so a drag
	/// must have built it before an answer arrives.
	/// </summary>
	private C_BattleArray_Hero_UnEquip_Ask_Page c_BattleArray_Hero_UnEquip_Ask_Page;
	/// <summary>
	/// Cell size of the hero card grid, which has three columns; used for card positions and scroll
	/// extents.
	/// </summary>
	private float item_width;
	private float item_height;
	private string UserYellWords;
	/// <summary>
	/// UserName comes from SHUserInfo in Init. UserID is set when a slot's HeroName equals it, and
	/// the drag logic refuses to unequip that hero id.
	/// </summary>
	private string UserName;
	private string UserID;
	/// <summary>
	/// Every array is sized for nine slots, which the loops over slots in this class also assume.
	/// </summary>
	public M_BattleArray()
	{
		points2dArr = new Vector2[9];
		peopleList = new string[9];
		MaxEquipHeroNum = 6;
		dollPos = new Vector3(9.921193E-05f, 0.00549568f, 0f);
		dollRot = new Vector3(0f, 0f, 0f);
		dollScale = new Vector3(0.15f, 0.15f, 0.15f);
		UI = TinyUI.Instance();
		peopledollList = new C_PeopleDoll[9];
		item_width = 0.9996957f;
		item_height = 1.267906f;
		UserYellWords = string.Empty;
		UserName = string.Empty;
		UserID = string.Empty;
	}
	/// <summary>
	/// Subscriptions use method names, so renaming a handler such as on_release or DragLogic
	/// silently disconnects it.
	/// </summary>
	public virtual void Init()
	{
		UserName = SHUserInfo.UserName;
		isEquipTipsLeft = true;
		isEquipTipsRight = true;
		Viewer.CloseBtn.AddObserver(this, "on_release");
		Viewer.HanhuaBtn.AddObserver(this, "on_release");
		Viewer.HeroInfoCloseBtn.AddObserver(this, "on_release");
		NotificationCenter.DefaultCenter().AddObserver(this, "battle_array_on_receive_page_info");
		NotificationCenter.DefaultCenter().AddObserver(this, "battle_array_on_receive_equip_hero_info");
		NotificationCenter.DefaultCenter().AddObserver(this, "system_tip_show_text");
		NotificationCenter.DefaultCenter().AddObserver(this, "battle_array_on_hero_info_return");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBattleArrayShowClose");
		// MugaiBtnMoves and Bottles are indexed with the same i, so each needs at least as many
		// entries as Viewer.Points, and points2dArr holds only 9.
		for (int i = 0; i < global::UnityScript.Lang.Extensions.get_length(Viewer.Points); i++)
		{
			// Cached once here; if Cam3D or the points move later, DragLogic keeps measuring
			// against these stored positions.
			points2dArr[i] = Viewer.Cam3D.WorldToScreenPoint(Viewer.Points[i].transform.position);
			Viewer.MugaiBtnMoves[i].set_drag_back(Viewer.Slip.gameObject, Viewer.Slip.gameObject.transform);
			C_Mugai c_Mugai = new C_Mugai();
			c_Mugai.Build(Msger, Viewer.Bottles[i], gameObject, i);
		}
		// Drag and tip messages come over the local Msger, not the global center.
		Msger.AddObserver(this, "DragLogic");
		Msger.AddObserver(this, "DragLogicR");
		Msger.AddObserver(this, "on_EquipTips");
		this.allInfoRightUp = new C_AllInfoRightUp();
		this.allInfoRightUp.Build(this.Msger, 5, 5, 0);
		// Posted last, once every handler above is subscribed.
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
	}
	/// <summary>
	/// Reacts only to "Show" and "Hide"; any other EventThingsName is ignored. Hide asks for the
	/// "c_battleArray" control to be destroyed and drops the click layer back to 0.
	/// </summary>
	public virtual void on_HxBattleArrayShowClose(Notification e)
	{
		object eventThingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(eventThingsName, "Show"))
		{
			ClickLayer.NowClickLayer = 1;
		}
		else if (RuntimeServices.EqualityOperator(eventThingsName, "Hide"))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_battleArray");
			ClickLayer.NowClickLayer = 0;
		}
	}
	/// <summary>
	/// Rebuilds the screen from a full page payload: the yell text, one card per entry in
	/// AllHeroInfo, the scroll extents, and then a doll and slot state for each of the nine
	/// HeroTableInfo entries.
	/// </summary>
	public virtual void battle_array_on_receive_page_info(Notification e)
	{
		M_BattleArray mBattleArray = this;
		object data = e.data;
		object allHeroInfo = Reflect.field(data, "AllHeroInfo");
		object heroTableInfo = Reflect.field(data, "HeroTableInfo");
		object yellWords = Reflect.field(data, "UserYellWords");
		// Dynamic fields may arrive as other types, so each one is coerced to the expected type
		// before the cast. The same pattern repeats throughout the class.
		if (!(yellWords is string))
		{
			yellWords = RuntimeServices.Coerce(yellWords, typeof(string));
		}
		this.UserYellWords = (string)yellWords;
		mBattleArray.set_user_yell_text(this.UserYellWords);
		object heroArray = allHeroInfo;
		if (!(heroArray is Array))
		{
			heroArray = RuntimeServices.Coerce(heroArray, typeof(Array));
		}
		int length = HxArray.getLength((Array)heroArray);
		int i;
		for (i = 0; i < length; i++)
		{
			C_BattleArray_Card card = new C_BattleArray_Card();
			object cardArray = allHeroInfo;
			if (!(allHeroInfo is Array))
			{
				cardArray = RuntimeServices.Coerce(cardArray, typeof(Array));
			}
			object heroInfo = HxArray.getChildByIndex((Array)cardArray, i);
			// Cards fill three columns left to right, then move down a row. For example i = 4
			// gives column 1 and row 1, so the position is (0.9997, 1.2679, 1). Integer division
			// already floors i / 3.
			Vector3 a_pos = new Vector3((float)(i % 3) * this.item_width, Mathf.Floor((float)(i / 3)) * this.item_height, 1f);
			card.Build(this.Msger, a_pos, gameObject.transform, Viewer.Cards.transform, Viewer.CopyCat, Viewer.Slip.gameObject, heroInfo);
		}
		// Drag range uses whole rows: 7 heroes need ceil(7/3) = 3 rows, so 3 × 1.2679 ≈ 3.804.
		Viewer.Slip.set_end_edge_pos_dis(new Vector3(0f, Mathf.Ceil((float)length / 3f) * item_height, 0f));
		object[] scrollParams = new object[3];
		// The scroll bar content size uses the unrounded row count, so 7 heroes give 7/3 × 1.2679
		// ≈ 2.958, slightly less than the slip range.
		scrollParams[0] = (float)length / 3f * this.item_height;
		scrollParams[1] = Mathf.Abs((float)(Viewer.SlipStartPoint.position.y - Viewer.SlipEndPoint.position.y));
		scrollParams[2] = 1;
		Viewer.ScrollComponent.scroll_bar_init(scrollParams);
		Viewer.TipsText.change_text("<s:0.044><c:FFFFFF>啊哈，布阵是一门很大的学问呢！<n>首先你要注意伙伴的职业，盾，一般作为肉盾放在前排，而群和贯多是放在中后排；<n>其次选择伙伴的品阶也是关键，高评价的伙伴一般资质都比较高；<n>而战斗中，最重要的就是侧击，侧击能造成150%的伤害，创造机会侧击，就算敌人战力再高也不用怕！");
		Viewer.TipsSlip.set_end_edge_pos_dis(new Vector3(0f, Viewer.TipsText.FontTotalHeight, 0f));
		// Opens mask shields for the two named areas, the tips area and the left list.
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Battle_Array_Tips_cut_Area");
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Battle_Array_Lef_Show_Area");
		curTableNum = 0;
		// Reads exactly nine table entries; HeroTableInfo needs at least nine elements.
		for (int j = 0; j < 9; j++)
		{
			object tableArray = heroTableInfo;
			if (!(heroTableInfo is Array))
			{
				tableArray = RuntimeServices.Coerce(tableArray, typeof(Array));
			}
			object tableInfo = HxArray.getChildByIndex((Array)tableArray, j);
			object equipHeroInfo = Reflect.field(tableInfo, "EquipHeroInfo");
			// TableId is 1-based and picks the bottle that parents the doll (Bottles[tableId -
			// 1]), while peopleList, peopledollList and MugaiBoxes are indexed by j.
			int tableId = RuntimeServices.UnboxInt32(Reflect.field(tableInfo, "TableId"));
			haxe.lang.DynamicObject mugaiState = new haxe.lang.DynamicObject();
			Reflect.setField(mugaiState, "MugaiId", j);
			if (!RuntimeServices.EqualityOperator(equipHeroInfo, null))
			{
				object modelNameObj = Reflect.field(equipHeroInfo, "ModelName");
				if (!(modelNameObj is string))
				{
					modelNameObj = RuntimeServices.Coerce(modelNameObj, typeof(string));
				}
				string modelName = (string)modelNameObj;
				object heroIdObj = Reflect.field(equipHeroInfo, "HeroId");
				if (!(heroIdObj is string))
				{
					heroIdObj = RuntimeServices.Coerce(heroIdObj, typeof(string));
				}
				string heroId = (string)heroIdObj;
				object headMap = Reflect.field(equipHeroInfo, "HeadMap");
				object heroName = Reflect.field(equipHeroInfo, "HeroName");
				// The slot whose hero name matches the player's name supplies UserID, the lead
				// hero that cannot be unequipped.
				if (RuntimeServices.EqualityOperator(heroName, this.UserName))
				{
					this.UserID = heroId;
				}
				peopleList[j] = heroId;
				C_PeopleDoll c_PeopleDoll = new C_PeopleDoll();
				c_PeopleDoll.Build(Msger, modelName, Viewer.Bottles[tableId - 1].transform, gameObject.transform);
				peopledollList[j] = c_PeopleDoll;
				M_PeopleDoll modeler = c_PeopleDoll.Modeler;
				Vector3 dollPosition = this.dollPos;
				// This model sits lower than the default doll position.
				if (modelName == "hz-jingyubula")
				{
					dollPosition = new Vector3(9.921193E-05f, -0.2759036f, 0f);
				}
				// For this model two child effects are switched off. Find returns null if a child
				// is missing, and the following SetActive would then throw.
				if (modelName == "hz-BOSSheihuzi")
				{
					Transform model3D = modeler.Viewer.Model3D;
					Transform fireEffect = model3D.transform.Find("Fire_effect");
					fireEffect.gameObject.SetActive(false);
					Transform runesOnGround = model3D.transform.Find("RunesOnGround");
					runesOnGround.gameObject.SetActive(false);
				}
				modeler.SetPeopleLocationAndRoate(dollPosition, this.dollRot);
				modeler.SetPeopleScale(this.dollScale);
				modeler.HideName();
				modeler.HideBloodBar();
				modeler.Play("idle");
				// Winged heroes switch to the "idle1" animation after SetWing, except the one
				// model that stays on "idle".
				if (RuntimeServices.UnboxBoolean(Reflect.field(equipHeroInfo, "ShowWing")))
				{
					int _wingId = RuntimeServices.UnboxInt32(Reflect.field(equipHeroInfo, "WingId"));
					modeler.SetWing(_wingId);
					if (modelName == "hz-wukong")
					{
						modeler.Play("idle");
					}
					else
					{
						modeler.Play("idle1");
					}
				}
				curTableNum++;
				object headMapObj = headMap;
				if (!(headMap is haxe.lang.DynamicObject))
				{
					headMapObj = RuntimeServices.Coerce(headMapObj, typeof(haxe.lang.DynamicObject));
				}
				// Shows the hero's head icon in this slot's box, then tells the slot's C_Mugai
				// which hero it holds.
				UI.SetObjMesh(Viewer.MugaiBoxes[j], (haxe.lang.DynamicObject)headMapObj);
				haxe.lang.DynamicObject mugaiInfo = new haxe.lang.DynamicObject();
				Reflect.setField(mugaiInfo, "MugaiId", j);
				Reflect.setField(mugaiInfo, "HeroId", heroId);
				this.Msger.PostNotification(this, "on_MugaiInfoUpdate", mugaiInfo);
				Reflect.setField(mugaiState, "ClickLayer", 1);
				Reflect.setField(mugaiState, "State", true);
			}
			else
			{
				// For an empty slot, any doll left from earlier is destroyed and the slot is
				// cleared.
				if (peopleList[j] != null)
				{
					peopledollList[j].Destroy();
				}
				peopleList[j] = null;
				Reflect.setField(mugaiState, "State", false);
				Reflect.setField(mugaiState, "ClickLayer", 1);
			}
			// Every slot, occupied or not, gets an on_MugaiState message with State true or false.
			this.Msger.PostNotification(this, "on_MugaiState", mugaiState);
		}
	}
	/// <summary>
	/// Applies an updated array of nine table entries incrementally. A slot whose hero id is
	/// unchanged keeps its existing doll, a new or different hero gets a fresh doll, and an emptied
	/// slot loses its doll.
	/// </summary>
	public virtual void battle_array_on_receive_equip_hero_info(Notification e)
	{
		object data = e.data;
		curTableNum = 0;
		int index = 0;
		for (index = 0; index < 9; index++)
		{
			object tableArray = data;
			if (!(data is Array))
			{
				tableArray = RuntimeServices.Coerce(tableArray, typeof(Array));
			}
			object tableInfo = HxArray.getChildByIndex((Array)tableArray, index);
			object equipHeroInfo = Reflect.field(tableInfo, "EquipHeroInfo");
			haxe.lang.DynamicObject mugaiState = new haxe.lang.DynamicObject();
			Reflect.setField(mugaiState, "MugaiId", index);
			if (!RuntimeServices.EqualityOperator(equipHeroInfo, null))
			{
				object heroIdObj = Reflect.field(equipHeroInfo, "HeroId");
				if (!(heroIdObj is string))
				{
					heroIdObj = RuntimeServices.Coerce(heroIdObj, typeof(string));
				}
				string heroId = (string)heroIdObj;
				object modelNameObj = Reflect.field(equipHeroInfo, "ModelName");
				if (!(modelNameObj is string))
				{
					modelNameObj = RuntimeServices.Coerce(modelNameObj, typeof(string));
				}
				string modelName = (string)modelNameObj;
				object headMap = Reflect.field(equipHeroInfo, "HeadMap");
				object tableId = Reflect.field(tableInfo, "TableId");
				curTableNum++;
				// Empty slot: build the doll and icon and record the hero id.
				if (peopleList[index] == null)
				{
					object heroInfo = equipHeroInfo;
					if (!(equipHeroInfo is haxe.lang.DynamicObject))
					{
						heroInfo = RuntimeServices.Coerce(heroInfo, typeof(haxe.lang.DynamicObject));
					}
					create_model_and_3dmodel(heroId, RuntimeServices.UnboxInt32(tableId), modelName, index, headMap, (haxe.lang.DynamicObject)heroInfo);
				}
				else if (peopleList[index] != null && peopleList[index] != heroId)
				{
					peopledollList[index].Destroy();
					peopleList[index] = null;
					peopledollList[index] = null;
					object heroInfo = equipHeroInfo;
					if (!(equipHeroInfo is haxe.lang.DynamicObject))
					{
						heroInfo = RuntimeServices.Coerce(heroInfo, typeof(haxe.lang.DynamicObject));
					}
					create_model_and_3dmodel(heroId, RuntimeServices.UnboxInt32(tableId), modelName, index, headMap, (haxe.lang.DynamicObject)heroInfo);
				}
				Reflect.setField(mugaiState, "ClickLayer", 1);
				Reflect.setField(mugaiState, "State", true);
			}
			else if (RuntimeServices.EqualityOperator(equipHeroInfo, null))
			{
				if (peopleList[index] != null)
				{
					this.peopledollList[index].Destroy();
					this.peopledollList[index] = null;
				}
				peopleList[index] = null;
				Reflect.setField(mugaiState, "ClickLayer", 1);
				Reflect.setField(mugaiState, "State", false);
			}
			this.Msger.PostNotification(this, "on_MugaiState", mugaiState);
		}
	}
	public virtual void system_tip_show_text(Notification e)
	{
	}
	/// <summary>
	/// Fills the hero detail panel from one hero's data, lays out its variable-height sections,
	/// raises the click layer to 3 and plays the show animation. The close button in on_release
	/// reverses the layer and animation.
	/// </summary>
	public virtual void battle_array_on_hero_info_return(Notification e)
	{
		object data = e.data;
		object defenseValue = Reflect.field(data, "DefenseValue");
		object strengthenInfo = Reflect.field(data, "StrengthenInfo");
		object skill1 = Reflect.field(data, "Skill1");
		object skill2 = Reflect.field(data, "Skill2");
		object additionEffect = Reflect.field(data, "AdditionEffect");
		object attackBaseValue = Reflect.field(data, "AttackBaseValue");
		object defenseBaseValue = Reflect.field(data, "DefenseBaseValue");
		object heroName = Reflect.field(data, "HeroName");
		object headMap = Reflect.field(data, "HeadMap");
		object heroId = Reflect.field(data, "HeroId");
		object attackValue = Reflect.field(data, "AttackValue");
		object hpValue = Reflect.field(data, "HpValue");
		object hpBaseValue = Reflect.field(data, "HpBaseValue");
		object description = Reflect.field(data, "Description");
		object profession = Reflect.field(data, "Profession");
		object hitValue = Reflect.field(data, "HitValue");
		object heroLevel = Reflect.field(data, "HeroLevel");
		object speedValue = Reflect.field(data, "SpeedValue");
		object nextLevelAdditionEffect = Reflect.field(data, "NextLevelAdditionEffect");
		object color = Reflect.field(data, "Color");
		object criticalValue = Reflect.field(data, "CriticalValue");
		object nickName = Reflect.field(data, "NickName");
		object heroState = Reflect.field(data, "HeroState");
		object breakValue = Reflect.field(data, "BreakValue");
		object speedBaseValue = Reflect.field(data, "SpeedBaseValue");
		object evasionValue = Reflect.field(data, "EvasionValue");
		object strengthenLevel = Reflect.field(data, "StrengthenLevel");
		int heroStarLevel = RuntimeServices.UnboxInt32(Reflect.field(data, "HeroStarLevel"));
		object isUserRole = Reflect.field(data, "IsUserRole");
		UI.SetObjText(Viewer.HeroInfoName, heroName);
		object headMapObj = headMap;
		if (!(headMap is haxe.lang.DynamicObject))
		{
			headMapObj = RuntimeServices.Coerce(headMapObj, typeof(haxe.lang.DynamicObject));
		}
		UI.SetObjMesh(Viewer.HeroInfoIcon, (haxe.lang.DynamicObject)headMapObj);
		// Three star icons. The first HeroStarLevel stars get one mesh and the rest another, so
		// level 2 marks stars 0 and 1, and any level of 3 or more marks all three.
		for (int i = 0; i < 3; i++)
		{
			if (i < heroStarLevel)
			{
				UI.SetObjMesh(Viewer.HeroInfoHeroStarLevel[i], 235, 1);
			}
			else
			{
				UI.SetObjMesh(Viewer.HeroInfoHeroStarLevel[i], 297, 1);
			}
		}
		UI.SetObjText(Viewer.HeroInfoPofessioan, profession);
		UI.SetObjText(Viewer.HeroInfoLevel, heroLevel);
		object colorObj = color;
		if (!(color is string))
		{
			colorObj = RuntimeServices.Coerce(colorObj, typeof(string));
		}
		string msg = (string)colorObj;
		// Color is shown as its display name rendered in that color.
		UI.SetObjText(Viewer.HeroInfoQualification, UI.GetColorText(msg, UI.GetColorZhName(msg)));
		UI.SetObjText(Viewer.HeroInfoHp, hpValue);
		UI.SetObjText(Viewer.HeroInfoAttack, attackValue);
		UI.SetObjText(Viewer.HeroInfoDefence, defenseValue);
		UI.SetObjText(Viewer.HeroInfoSpeed, speedValue);
		UI.SetObjText(Viewer.HeroInfoAccuracy, hitValue);
		UI.SetObjText(Viewer.HeroInfoMiss, evasionValue);
		UI.SetObjText(Viewer.HeroInfoCrit, criticalValue);
		UI.SetObjText(Viewer.HeroInfoIgnore, breakValue);
		UI.SetObjText(Viewer.HeroInfoSkill1, skill1);
		UI.SetObjText(Viewer.HeroInfoSkill2, skill2);
		UI.SetObjText(Viewer.HeroInfoHeroState, heroState);
		UI.SetObjText(Viewer.HeroInfoAdditionEffect, additionEffect);
		UI.SetObjText(Viewer.HeroInfoNextLevelAdditionEffect, nextLevelAdditionEffect);
		UI.SetObjText(Viewer.HeroInfoDescription, description);
		object descriptionObj = description;
		if (!(description is string))
		{
			descriptionObj = RuntimeServices.Coerce(descriptionObj, typeof(string));
		}
		Viewer.HeroInfoDescriptionTextWarp.or_text = (string)descriptionObj;
		Viewer.HeroInfoDescriptionTextWarp.IsWarp = true;
		// The strengthen text is prefixed with a size tag before rendering, because its height is
		// read just below.
		Viewer.HeroInfoStrengthenInfo.change_text(RuntimeServices.op_Addition("<s:0.044>", strengthenInfo));
		UI.SetObjText(Viewer.HeroInfoHpBaseValue, hpBaseValue);
		UI.SetObjText(Viewer.HeroInfoAttackBaseValue, attackBaseValue);
		UI.SetObjText(Viewer.HeroInfoDefenseBaseValue, defenseBaseValue);
		UI.SetObjText(Viewer.HeroInfoSpeedBaseValue, speedBaseValue);
		// Moves the base-stats group to the strengthen text's y plus that text's total height, so
		// the group follows however many lines the strengthen info takes.
		float fontTotalHeight = Viewer.HeroInfoStrengthenInfo.FontTotalHeight;
		float baseGroupY = Viewer.HeroInfoStrengthenInfo.gameObject.transform.position.y + fontTotalHeight;
		Vector3 position = Viewer.HeroInfoBaseGroup.transform.position;
		position.y = baseGroupY;
		Viewer.HeroInfoBaseGroup.transform.position = position;
		ClickLayer.NowClickLayer = 3;
		// Scroll range of the panel is the vertical distance from the hero name to the base
		// group's end point, measured after the group has moved.
		float slipHeight = Viewer.HeroInfoBaseGroupEndPoint.transform.position.y - Viewer.HeroInfoName.transform.position.y;
		Viewer.HeroInfoSlip.set_end_edge_pos_dis(new Vector3(0f, slipHeight, 0f));
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Battle_Array_Tips_cut_Area");
		Transform iconLevel = Viewer.HeroInfoIconLevel.transform;
		object gradeObj = color;
		if (!(color is string))
		{
			gradeObj = RuntimeServices.Coerce(gradeObj, typeof(string));
		}
		UtilTools.get_Materials_Grade(iconLevel, (string)gradeObj);
		Viewer.HeroInfoAnimations.Play("Battle_Array_Hero_Info_Page_Show");
	}
	/// <summary>
	/// Tells the buttons apart by comparing the notification data with each button's gameObject.
	/// </summary>
	public virtual void on_release(Notification e)
	{
		M_BattleArray mBattleArray = this;
		object data = e.data;
		if (RuntimeServices.EqualityOperator(data, Viewer.CloseBtn.gameObject))
		{
			haxe.lang.DynamicObject hideEvent = new haxe.lang.DynamicObject();
			Reflect.setField(hideEvent, "EventType", "click");
			Reflect.setField(hideEvent, "EventNode", "Battle_Array");
			Reflect.setField(hideEvent, "EventFrom", "UIBattle_Array");
			Reflect.setField(hideEvent, "EventThingsName", "Hide");
			Reflect.setField(hideEvent, "EventParam", string.Empty);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", hideEvent);
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HanhuaBtn.gameObject))
		{
			// Sends whatever is currently in the yell text field.
			mBattleArray.changeYellWords(UI.GetObjText(Viewer.HanhuaText));
		}
		else if (RuntimeServices.EqualityOperator(data, Viewer.HeroInfoCloseBtn.gameObject))
		{
			Viewer.HeroInfoAnimations.Play("Battle_Array_Hero_Info_Page_Hide");
			// Restores the click layer that the detail panel raised to 3.
			ClickLayer.NowClickLayer = 1;
		}
	}
	public virtual void CopyCat(Notification e)
	{
		object data = e.data;
	}
	/// <summary>
	/// Handles a card dropped from the hero list. A drop inside the lineup box is mapped to the
	/// nearest slot, and the result depends on whether the hero is already equipped, how many slots
	/// are filled and who holds the target slot.
	/// </summary>
	public virtual void DragLogic(Notification e)
	{
		M_BattleArray mBattleArray = this;
		object data = e.data;
		Vector3 endPos = (Vector3)Reflect.field(data, "EndPos");
		object heroIdObj = Reflect.field(data, "HeroId");
		if (!(heroIdObj is string))
		{
			heroIdObj = RuntimeServices.Coerce(heroIdObj, typeof(string));
		}
		string heroId = (string)heroIdObj;
		// The drop point goes through Cam2D to screen space so it can be compared with the Cam3D
		// screen positions cached in points2dArr.
		Vector3 screenPos = Viewer.Cam2D.WorldToScreenPoint(endPos);
		Vector2 screenPoint = new Vector2(screenPos.x, screenPos.y);
		Vector2 point = new Vector2(0f, 0f);
		float minDistance = 1E+05f;
		int nearest = 0;
		// Box test against OutCheckPoints: [0] supplies the max x and min y, [1] the min x and max
		// y. Drops outside the box do nothing.
		if (endPos.x < Viewer.OutCheckPoints[0].transform.localPosition.x && endPos.x > Viewer.OutCheckPoints[1].transform.localPosition.x && endPos.y < Viewer.OutCheckPoints[1].transform.localPosition.y && endPos.y > Viewer.OutCheckPoints[0].transform.localPosition.y)
		{
			// Nearest slot by screen distance, starting from a 1E+05 sentinel; on a tie the lower
			// index wins.
			for (int j = 0; j < global::UnityScript.Lang.Extensions.get_length(points2dArr); j++)
			{
				point = new Vector2(points2dArr[j].x, points2dArr[j].y);
				float distance = Vector2.Distance(screenPoint, point);
				if (distance < minDistance)
				{
					minDistance = distance;
					nearest = j;
				}
			}
			// A hero already in the lineup is moved to an empty target slot, or swapped with the
			// hero occupying it.
			if (mBattleArray.isHeroExist(heroId))
			{
				if (peopleList[nearest] == null)
				{
					mBattleArray.leftToRight(heroId, nearest);
				}
				else
				{
					mBattleArray.rightExchange(heroId, peopleList[nearest]);
				}
			}
			else if (curTableNum == 5)
			{
				if (peopleList[nearest] == null)
				{
					NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>上阵伙伴已满了哦！");
				}
				else if (UserID != peopleList[nearest])
				{
					if (isEquipTipsLeft)
					{
						c_BattleArray_Hero_UnEquip_Ask_Page = new C_BattleArray_Hero_UnEquip_Ask_Page();
						haxe.lang.DynamicObject askInfo = new haxe.lang.DynamicObject();
						Reflect.setField(askInfo, "Type", "Left");
						Reflect.setField(askInfo, "HeroId", heroId);
						Reflect.setField(askInfo, "Pos", nearest);
						Reflect.setField(askInfo, "DeleteId", peopleList[nearest]);
						c_BattleArray_Hero_UnEquip_Ask_Page.Build(Msger, askInfo);
						ClickLayer.NowClickLayer = 4;
					}
					else
					{
						mBattleArray.rightToLeft(peopleList[nearest]);
						mBattleArray.leftToRight(heroId, nearest);
					}
				}
				else
				{
					NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>主角不能换下场哦！");
				}
			}
			else if (curTableNum < 5)
			{
				if (peopleList[nearest] == null)
				{
					mBattleArray.leftToRight(heroId, nearest);
				}
				else if (UserID != peopleList[nearest])
				{
					if (isEquipTipsLeft)
					{
						c_BattleArray_Hero_UnEquip_Ask_Page = new C_BattleArray_Hero_UnEquip_Ask_Page();
						haxe.lang.DynamicObject askInfo = new haxe.lang.DynamicObject();
						Reflect.setField(askInfo, "Type", "Left");
						Reflect.setField(askInfo, "HeroId", heroId);
						Reflect.setField(askInfo, "Pos", nearest);
						Reflect.setField(askInfo, "DeleteId", peopleList[nearest]);
						c_BattleArray_Hero_UnEquip_Ask_Page.Build(Msger, askInfo);
						ClickLayer.NowClickLayer = 4;
					}
					else
					{
						mBattleArray.rightToLeft(peopleList[nearest]);
						mBattleArray.leftToRight(heroId, nearest);
					}
				}
				else
				{
					NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>主角不能换下场哦！");
				}
			}
		}
	}
	/// <summary>
	/// Handles a doll dragged from a slot. A drop outside the lineup box unequips the hero, with
	/// confirmation while isEquipTipsRight is set. A drop inside moves the hero to the nearest slot
	/// or swaps it with that slot's occupant.
	/// </summary>
	public virtual void DragLogicR(Notification e)
	{
		object data = e.data;
		Vector3 endPos = (Vector3)Reflect.field(data, "EndPos");
		object heroId = Reflect.field(data, "HeroId");
		float minDistance = 1E+05f;
		Vector2 endPoint = new Vector2(endPos.x, endPos.y);
		int nearest = 0;
		// The exact negation of the box test in DragLogic, using the same OutCheckPoints.
		if (endPos.x > Viewer.OutCheckPoints[0].transform.localPosition.x || endPos.x < Viewer.OutCheckPoints[1].transform.localPosition.x || endPos.y > Viewer.OutCheckPoints[1].transform.localPosition.y || endPos.y < Viewer.OutCheckPoints[0].transform.localPosition.y)
		{
			if (isEquipTipsRight)
			{
				c_BattleArray_Hero_UnEquip_Ask_Page = new C_BattleArray_Hero_UnEquip_Ask_Page();
				haxe.lang.DynamicObject askInfo = new haxe.lang.DynamicObject();
				Reflect.setField(askInfo, "Type", "Right");
				Reflect.setField(askInfo, "HeroId", heroId);
				c_BattleArray_Hero_UnEquip_Ask_Page.Build(Msger, askInfo);
				ClickLayer.NowClickLayer = 4;
			}
			else
			{
				object deleteHeroId = heroId;
				if (!(heroId is string))
				{
					deleteHeroId = RuntimeServices.Coerce(deleteHeroId, typeof(string));
				}
				this.rightToLeft((string)deleteHeroId);
			}
		}
		else
		{
			// Here the raw drop position is compared directly with the local positions of the nine
			// D2DPoints, with no camera conversion.
			for (int i = 0; i < 9; i++)
			{
				float pointX = Viewer.D2DPoints[i].transform.localPosition.x;
				Vector3 localPosition = Viewer.D2DPoints[i].transform.localPosition;
				Vector2 b = new Vector2(pointX, localPosition.y);
				float distance = Vector2.Distance(endPoint, b);
				if (distance < minDistance)
				{
					minDistance = distance;
					nearest = i;
				}
			}
			// Empty target: the LeftToRight request is reused to place the already-equipped hero
			// in the new slot.
			if (peopleList[nearest] == null)
			{
				object equipHeroId = heroId;
				if (!(heroId is string))
				{
					equipHeroId = RuntimeServices.Coerce(equipHeroId, typeof(string));
				}
				this.leftToRight((string)equipHeroId, nearest);
			}
			else if (!RuntimeServices.EqualityOperator(heroId, peopleList[nearest]))
			{
				object exchangeHeroId = heroId;
				if (!(heroId is string))
				{
					exchangeHeroId = RuntimeServices.Coerce(exchangeHeroId, typeof(string));
				}
				this.rightExchange(peopleList[nearest], (string)exchangeHeroId);
			}
		}
	}
	/// <summary>
	/// Linear search of the nine slots by string equality. A null _id matches the first empty slot
	/// and returns true.
	/// </summary>
	private bool isHeroExist(string _id)
	{
		int num = 0;
		bool result;
		while (num < 9)
		{
			if (_id == peopleList[num])
			{
				result = true;
				return result;
			}
			num++;
		}
		result = false;
		return result;
	}
	/// <summary>
	/// Requests equipping hero id into slot pos and marks its card as equipped. peopleList and the
	/// dolls stay unchanged here; only the two info handlers update them.
	/// </summary>
	private void leftToRight(string id, int pos)
	{
		haxe.lang.DynamicObject eventParam = new haxe.lang.DynamicObject();
		Reflect.setField(eventParam, "HeroToEquipId", id);
		Reflect.setField(eventParam, "EquipPos", pos);
		haxe.lang.DynamicObject mainEvent = new haxe.lang.DynamicObject();
		Reflect.setField(mainEvent, "EventType", "click");
		Reflect.setField(mainEvent, "EventNode", "Battle_Array");
		Reflect.setField(mainEvent, "EventFrom", "UIBattle_Array");
		Reflect.setField(mainEvent, "EventThingsName", "LeftToRight");
		Reflect.setField(mainEvent, "EventParam", eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", mainEvent);
		haxe.lang.DynamicObject cardInfo = new haxe.lang.DynamicObject();
		Reflect.setField(cardInfo, "HeroId", id);
		Reflect.setField(cardInfo, "IsEquip", true);
		Msger.PostNotification(this, "on_card_info_update", cardInfo);
	}
	/// <summary>
	/// Requests removing the hero from the lineup and marks its card as unequipped.
	/// </summary>
	private void rightToLeft(string _deleteHeroId)
	{
		haxe.lang.DynamicObject eventParam = new haxe.lang.DynamicObject();
		Reflect.setField(eventParam, "DeleteHeroId", _deleteHeroId);
		haxe.lang.DynamicObject mainEvent = new haxe.lang.DynamicObject();
		Reflect.setField(mainEvent, "EventType", "click");
		Reflect.setField(mainEvent, "EventNode", "Battle_Array");
		Reflect.setField(mainEvent, "EventFrom", "UIBattle_Array");
		Reflect.setField(mainEvent, "EventThingsName", "RightToLeft");
		Reflect.setField(mainEvent, "EventParam", eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", mainEvent);
		haxe.lang.DynamicObject cardInfo = new haxe.lang.DynamicObject();
		Reflect.setField(cardInfo, "HeroId", _deleteHeroId);
		Reflect.setField(cardInfo, "IsEquip", false);
		Msger.PostNotification(this, "on_card_info_update", cardInfo);
	}
	/// <summary>
	/// Requests a swap. EquipPos1 and EquipPos2 carry hero ids, not slot indices. No card update is
	/// posted because both heroes stay equipped.
	/// </summary>
	private void rightExchange(string _heroId1, string _heroId2)
	{
		haxe.lang.DynamicObject eventParam = new haxe.lang.DynamicObject();
		Reflect.setField(eventParam, "EquipPos1", _heroId1);
		Reflect.setField(eventParam, "EquipPos2", _heroId2);
		haxe.lang.DynamicObject mainEvent = new haxe.lang.DynamicObject();
		Reflect.setField(mainEvent, "EventType", "click");
		Reflect.setField(mainEvent, "EventNode", "Battle_Array");
		Reflect.setField(mainEvent, "EventFrom", "UIBattle_Array");
		Reflect.setField(mainEvent, "EventThingsName", "RightToRight");
		Reflect.setField(mainEvent, "EventParam", eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", mainEvent);
	}
	/// <summary>
	/// Sends the new yell words and shows them locally straight away, without waiting for a reply.
	/// </summary>
	private void changeYellWords(string yell_words)
	{
		M_BattleArray mBattleArray = this;
		haxe.lang.DynamicObject eventParam = new haxe.lang.DynamicObject();
		Reflect.setField(eventParam, "YellWord", yell_words);
		haxe.lang.DynamicObject mainEvent = new haxe.lang.DynamicObject();
		Reflect.setField(mainEvent, "EventType", "click");
		Reflect.setField(mainEvent, "EventNode", "Battle_Array");
		Reflect.setField(mainEvent, "EventFrom", "UIBattle_Array");
		Reflect.setField(mainEvent, "EventThingsName", "Change_Yell_Words");
		Reflect.setField(mainEvent, "EventParam", eventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", mainEvent);
		mBattleArray.set_user_yell_text(yell_words);
	}
	/// <summary>
	/// Same doll setup as the page-info path for slot _i, recording _heroId in peopleList. It
	/// neither changes curTableNum nor posts on_MugaiState, because its caller does both.
	/// </summary>
	private void create_model_and_3dmodel(string _heroId, int _tableId, string _modelName, int _i, object _headMap, haxe.lang.DynamicObject equipHeroInfo)
	{
		peopleList[_i] = _heroId;
		C_PeopleDoll c_PeopleDoll = new C_PeopleDoll();
		c_PeopleDoll.Build(Msger, _modelName, Viewer.Bottles[_tableId - 1].transform, gameObject.transform);
		peopledollList[_i] = c_PeopleDoll;
		M_PeopleDoll modeler = c_PeopleDoll.Modeler;
		Vector3 dollPosition = dollPos;
		if (_modelName == "hz-jingyubula")
		{
			dollPosition = new Vector3(9.921193E-05f, -0.2759036f, 0f);
		}
		if (_modelName == "hz-BOSSheihuzi")
		{
			Transform model3D = modeler.Viewer.Model3D;
			Transform fireEffect = model3D.transform.Find("Fire_effect");
			fireEffect.gameObject.SetActive(false);
			Transform runesOnGround = model3D.transform.Find("RunesOnGround");
			runesOnGround.gameObject.SetActive(false);
		}
		modeler.SetPeopleLocationAndRoate(dollPosition, dollRot);
		modeler.SetPeopleScale(dollScale);
		modeler.HideName();
		modeler.HideBloodBar();
		modeler.Play("idle");
		if (RuntimeServices.UnboxBoolean(Reflect.field(equipHeroInfo, "ShowWing")))
		{
			int _wingId = RuntimeServices.UnboxInt32(Reflect.field(equipHeroInfo, "WingId"));
			modeler.SetWing(_wingId);
			if (_modelName == "hz-wukong")
			{
				modeler.Play("idle");
			}
			else
			{
				modeler.Play("idle1");
			}
		}
		object headMapObj = _headMap;
		if (!(_headMap is haxe.lang.DynamicObject))
		{
			headMapObj = RuntimeServices.Coerce(headMapObj, typeof(haxe.lang.DynamicObject));
		}
		UI.SetObjMesh(Viewer.MugaiBoxes[_i], (haxe.lang.DynamicObject)headMapObj);
		haxe.lang.DynamicObject mugaiInfo = new haxe.lang.DynamicObject();
		Reflect.setField(mugaiInfo, "MugaiId", _i);
		Reflect.setField(mugaiInfo, "HeroId", _heroId);
		Msger.PostNotification(this, "on_MugaiInfoUpdate", mugaiInfo);
	}
	/// <summary>
	/// Receives the confirmation page's answer. Each branch destroys the page and restores click
	/// layer 1. The "Never" answers also clear the matching tip flag so later drags act without
	/// asking.
	/// </summary>
	private void on_EquipTips(Notification e)
	{
		M_BattleArray mBattleArray = this;
		object data = e.data;
		object tipsType = Reflect.field(data, "Type");
		object tipsData = Reflect.field(data, "Data");
		if (RuntimeServices.EqualityOperator(tipsType, "NeverTipsLeft") || RuntimeServices.EqualityOperator(tipsType, "OnceLeft"))
		{
			if (RuntimeServices.EqualityOperator(tipsType, "NeverTipsLeft"))
			{
				isEquipTipsLeft = false;
			}
			c_BattleArray_Hero_UnEquip_Ask_Page.Destroy();
			ClickLayer.NowClickLayer = 1;
			object heroId = Reflect.field(tipsData, "HeroId");
			int pos = RuntimeServices.UnboxInt32(Reflect.field(tipsData, "Pos"));
			object deleteId = Reflect.field(tipsData, "DeleteId");
			if (!(deleteId is string))
			{
				deleteId = RuntimeServices.Coerce(deleteId, typeof(string));
			}
			string deleteOldHeroId = (string)deleteId;
			object equipHeroId = heroId;
			if (!(heroId is string))
			{
				equipHeroId = RuntimeServices.Coerce(equipHeroId, typeof(string));
			}
			// Equips the new hero before unequipping the one it replaces, using the slot and ids
			// stored in the page data by DragLogic.
			this.leftToRight((string)equipHeroId, pos);
			mBattleArray.rightToLeft(deleteOldHeroId);
		}
		else if (RuntimeServices.EqualityOperator(tipsType, "NeverTipsRight") || RuntimeServices.EqualityOperator(tipsType, "OnceRight"))
		{
			if (RuntimeServices.EqualityOperator(tipsType, "NeverTipsRight"))
			{
				isEquipTipsRight = false;
			}
			c_BattleArray_Hero_UnEquip_Ask_Page.Destroy();
			ClickLayer.NowClickLayer = 1;
			object heroId = Reflect.field(tipsData, "HeroId");
			object deleteHeroId = heroId;
			if (!(heroId is string))
			{
				deleteHeroId = RuntimeServices.Coerce(deleteHeroId, typeof(string));
			}
			this.rightToLeft((string)deleteHeroId);
		}
		else
		{
			c_BattleArray_Hero_UnEquip_Ask_Page.Destroy();
			ClickLayer.NowClickLayer = 1;
		}
	}
	/// <summary>
	/// Destroys the C_AllInfoRightUp built in Init.
	/// </summary>
	public virtual void DestroyChild()
	{
		allInfoRightUp.Destroy();
	}
	/// <summary>
	/// HanhuaText is both where the yell words are shown and where on_release reads them from
	/// before sending.
	/// </summary>
	private void set_user_yell_text(string words)
	{
		UI.SetObjText(Viewer.HanhuaText, words);
	}
}
