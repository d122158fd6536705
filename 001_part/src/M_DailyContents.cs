/*
 * Fills one daily-task detail panel from a dynamic task record and turns presses on its two
 * buttons into events for the main controller. Set_Item_Data reads taskName, taskContent, point,
 * rewards, state and id from the record, writes them into the Viewer's text meshes and sprites,
 * and keeps the index, name and id on the Viewer along with the Slip it is given. on_release later
 * reads those Viewer values back to build its event, so Set_Item_Data has to run before a press
 * carries meaningful data. refresh_onekey_statu switches the panel to its claimable layout after a
 * quick complete.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_DailyContents : MonoBehaviour
{
	/// <summary>
	/// Panel view holding the labels, reward rows, icon arrays and buttons this component writes
	/// into, and the index, name and id that on_release reads back.
	/// </summary>
	public V_DailyContents Viewer;

	public NotificationCenter Msger;

	/// <summary>
	/// Read only by refresh_onekey_statu, which indexes it and casts the element to Transform.
	/// </summary>
	public System.Collections.ArrayList AllItems;

	/// <summary>
	/// Click event built fresh in each on_release; sendSelect writes into this same instance.
	/// </summary>
	private DynamicObject ev;

	[NonSerialized]
	private static float X_start;

	[NonSerialized]
	private static float Y_start = 1.1284293f;

	/// <summary>
	/// Starts as an empty string from the constructor and is read by refresh_onekey_statu.
	/// </summary>
	private string conten;

	/// <summary>
	/// Drag container passed to Set_Item_Data; while it reports sliding, on_release ignores
	/// presses.
	/// </summary>
	private Slip _slip;

	private TextMesh empty_text_mesh;

	private int i;

	public M_DailyContents()
	{
		conten = string.Empty;
	}

	public virtual void Start()
	{
		M_DailyContents mDailyContents;
		mDailyContents = this;
		mDailyContents.init();
	}

	/// <summary>
	/// Both buttons share one handler; on_release tells them apart by GameObject name.
	/// </summary>
	private void init()
	{
		GuiButtonWithEvent praiseButton;
		praiseButton = (GuiButtonWithEvent)Viewer.Daily_left_info_Get_Praise_Btn.GetComponent("GuiButtonWithEvent");
		praiseButton.AddObserver(this, "on_release");
		GuiButtonWithEvent oneKeyButton;
		oneKeyButton = (GuiButtonWithEvent)Viewer.Daily_left_info_One_Key_Btn.GetComponent("GuiButtonWithEvent");
		oneKeyButton.AddObserver(this, "on_release");
	}

	public virtual void Set_Item_Data(Slip drag_back_obj, int num, DynamicObject e)
	{
		object rewards;
		// Dynamic fields arrive as object, so each is coerced through the Boo runtime to the
		// expected type whenever it is not already that type, before the cast.
		rewards = Reflect.field(e, "rewards");
		Transform transform;
		transform = Viewer.DailyContents_label.transform;
		this._slip = drag_back_obj;
		TextMesh labelMesh;
		labelMesh = (TextMesh)transform.GetComponent(typeof(TextMesh));
		string str;
		// The task name is wrapped in this fixed colour code through ColorFont before it reaches
		// the label.
		str = "#f9b055";
		object taskName;
		taskName = Reflect.field(e, "taskName");
		if (!(taskName is String))
		{
			taskName = Boo.Lang.Runtime.RuntimeServices.Coerce(taskName, typeof(String));
		}
		labelMesh.text = ColorFont.getColorText(str, (string)taskName);
		// Concatenating with an empty string turns a missing taskContent into empty text instead
		// of null.
		this.set_gameobject_text_contents(Viewer.Daily_huodong_money_huodong_tip, Reflect.field(e, "taskContent") + string.Empty, string.Empty);
		Transform trans_sp;
		trans_sp = Viewer.DailyContents_pic.transform;
		object point;
		point = Reflect.field(e, "point");
		if (!(point is DynamicObject))
		{
			point = Boo.Lang.Runtime.RuntimeServices.Coerce(point, typeof(DynamicObject));
		}
		// The point record's X and Y pick the sprite region shown as the task picture.
		this.pic_position_set(trans_sp, (DynamicObject)point);
		object rewardsForCount;
		rewardsForCount = rewards;
		if (!(rewards is Array))
		{
			rewardsForCount = Boo.Lang.Runtime.RuntimeServices.Coerce(rewardsForCount, typeof(Array));
		}
		int length;
		length = HxArray.getLength((Array)rewardsForCount);
		int i;
		// All four icon kinds are hidden in the first three slots first, so each slot ends up
		// showing only the icon that matches its current reward. The loop below indexes the same
		// arrays by j, so the rewards array has to fit within the Viewer's slots.
		for (i = 0; i < 3; i++)
		{
			Viewer.HeroExploitBmp[i].renderer.enabled = false;
			Viewer.HeroExpBmp[i].renderer.enabled = false;
			Viewer.HeroGoldBmp[i].renderer.enabled = false;
			Viewer.HeroMoneyBmp[i].renderer.enabled = false;
		}
		int j;
		for (j = 0; j < length; j++)
		{
			object rewardsForChild;
			rewardsForChild = rewards;
			if (!(rewards is Array))
			{
				rewardsForChild = Boo.Lang.Runtime.RuntimeServices.Coerce(rewardsForChild, typeof(Array));
			}
			object childByIndex;
			childByIndex = HxArray.getChildByIndex((Array)rewardsForChild, j);
			object typeField;
			typeField = Reflect.field(childByIndex, "type");
			if (!(typeField is String))
			{
				typeField = Boo.Lang.Runtime.RuntimeServices.Coerce(typeField, typeof(String));
			}
			string rewardType;
			rewardType = (string)typeField;
			// geste, exp, gold and copper share one layout and differ only in which icon array
			// they enable; item goes to a single tool text instead of slot j.
			if (rewardType == "geste")
			{
				TextMesh amountMesh;
				amountMesh = (TextMesh)Viewer.Daily_huodong_reward_text[j].GetComponent(typeof(TextMesh));
				amountMesh.text = Reflect.field(childByIndex, "content") + string.Empty;
				TextMesh nameMesh;
				nameMesh = (TextMesh)Viewer.Daily_huodong_reward_name[j].GetComponent(typeof(TextMesh));
				nameMesh.text = Reflect.field(childByIndex, "name") + ":";
				Viewer.HeroExploitBmp[j].renderer.enabled = true;
				float iconX;
				// The icon starts where the amount text ends: its x plus its rendered width. For
				// example, text at x 0.5 that is 0.3 wide puts the icon at x 0.8.
				iconX = amountMesh.transform.localPosition.x + amountMesh.renderer.bounds.size.x;
				Vector3 iconPos;
				iconPos = Viewer.HeroExploitBmp[j].transform.localPosition;
				iconPos.x = iconX;
				Viewer.HeroExploitBmp[j].transform.localPosition = iconPos;
			}
			else if (rewardType == "exp")
			{
				TextMesh amountMesh;
				amountMesh = (TextMesh)Viewer.Daily_huodong_reward_text[j].GetComponent(typeof(TextMesh));
				amountMesh.text = Reflect.field(childByIndex, "content") + string.Empty;
				TextMesh nameMesh;
				nameMesh = (TextMesh)Viewer.Daily_huodong_reward_name[j].GetComponent(typeof(TextMesh));
				nameMesh.text = Reflect.field(childByIndex, "name") + ":";
				Viewer.HeroExpBmp[j].renderer.enabled = true;
				float iconX;
				iconX = amountMesh.transform.localPosition.x + amountMesh.renderer.bounds.size.x;
				Vector3 iconPos;
				iconPos = Viewer.HeroExpBmp[j].transform.localPosition;
				iconPos.x = iconX;
				Viewer.HeroExpBmp[j].transform.localPosition = iconPos;
			}
			else if (rewardType == "gold")
			{
				TextMesh amountMesh;
				amountMesh = (TextMesh)Viewer.Daily_huodong_reward_text[j].GetComponent(typeof(TextMesh));
				amountMesh.text = Reflect.field(childByIndex, "content") + string.Empty;
				TextMesh nameMesh;
				nameMesh = (TextMesh)Viewer.Daily_huodong_reward_name[j].GetComponent(typeof(TextMesh));
				nameMesh.text = Reflect.field(childByIndex, "name") + ":";
				Viewer.HeroGoldBmp[j].renderer.enabled = true;
				float iconX;
				iconX = amountMesh.transform.localPosition.x + amountMesh.renderer.bounds.size.x;
				Vector3 iconPos;
				iconPos = Viewer.HeroGoldBmp[j].transform.localPosition;
				iconPos.x = iconX;
				Viewer.HeroGoldBmp[j].transform.localPosition = iconPos;
			}
			else if (rewardType == "item")
			{
				ColorTextMain colorTextMain;
				colorTextMain = (ColorTextMain)Viewer.Daily_huodong_money_tool_text.GetComponent("ColorTextMain");
				// The size tag, then the colour field, then the content are joined into one markup
				// string for ColorTextMain.
				colorTextMain.change_text("<s:0.055>" + Reflect.field(childByIndex, "color") + Reflect.field(childByIndex, "content"));
				Viewer.Daily_huodong_money_tool.renderer.enabled = true;
			}
			else if (rewardType == "copper")
			{
				TextMesh amountMesh;
				amountMesh = (TextMesh)Viewer.Daily_huodong_reward_text[j].GetComponent(typeof(TextMesh));
				amountMesh.text = Reflect.field(childByIndex, "content") + string.Empty;
				TextMesh nameMesh;
				nameMesh = (TextMesh)Viewer.Daily_huodong_reward_name[j].GetComponent(typeof(TextMesh));
				nameMesh.text = Reflect.field(childByIndex, "name") + ":";
				Viewer.HeroMoneyBmp[j].renderer.enabled = true;
				float iconX;
				iconX = amountMesh.transform.localPosition.x + amountMesh.renderer.bounds.size.x;
				Vector3 iconPos;
				iconPos = Viewer.HeroMoneyBmp[j].transform.localPosition;
				iconPos.x = iconX;
				Viewer.HeroMoneyBmp[j].transform.localPosition = iconPos;
			}
		}
		GameObject dailyLeftInfoOneKeyBtn;
		dailyLeftInfoOneKeyBtn = Viewer.Daily_left_info_One_Key_Btn;
		GuiButton guiButton;
		guiButton = (GuiButton)dailyLeftInfoOneKeyBtn.GetComponent("GuiButton");
		// sortNum, DailyName and DailyId are stored on the Viewer so that on_release can put them
		// into its event.
		Viewer.sortNum = num;
		Viewer.DailyName = Reflect.field(e, "taskName") + string.Empty;
		object dailyId;
		dailyId = Reflect.field(e, "id");
		if (!(dailyId is String))
		{
			dailyId = Boo.Lang.Runtime.RuntimeServices.Coerce(dailyId, typeof(String));
		}
		Viewer.DailyId = (string)dailyId;
		GameObject dailyLeftInfoGetPraiseBtn;
		dailyLeftInfoGetPraiseBtn = Viewer.Daily_left_info_Get_Praise_Btn;
		GameObject dailyLeftInfoGetPraiseBtnText;
		dailyLeftInfoGetPraiseBtnText = Viewer.Daily_left_info_Get_Praise_Btn_text;
		object state;
		state = Reflect.field(e, "state");
		GameObject dailyContentsDone;
		dailyContentsDone = Viewer.DailyContents_done;
		// Any state other than IN_PROGRESS or COMPLETE leaves the buttons and the done marker
		// where they were.
		if (RuntimeServices.EqualityOperator(state, "IN_PROGRESS"))
		{
			// In progress: the claim button takes its non-claimable look at a fixed y, the done
			// marker is moved to y -1000, and the one-key button is set to z 2.
			this.Gain_Button_Statu(dailyLeftInfoGetPraiseBtn, dailyLeftInfoGetPraiseBtnText, false);
			Vector3 praiseBtnPos;
			praiseBtnPos = dailyLeftInfoGetPraiseBtn.transform.localPosition;
			praiseBtnPos.y = 0.206483f;
			dailyLeftInfoGetPraiseBtn.transform.localPosition = praiseBtnPos;
			Vector3 donePos;
			donePos = dailyContentsDone.transform.localPosition;
			donePos.y = -1000;
			dailyContentsDone.transform.localPosition = donePos;
			Vector3 oneKeyPos;
			oneKeyPos = dailyLeftInfoOneKeyBtn.transform.localPosition;
			oneKeyPos.z = 2;
			dailyLeftInfoOneKeyBtn.transform.localPosition = oneKeyPos;
		}
		else if (RuntimeServices.EqualityOperator(state, "COMPLETE"))
		{
			// Complete: the claim button takes its claimable look, the done marker sits at y
			// 0.5139793, and the one-key button is pushed to z -1000.
			this.Gain_Button_Statu(dailyLeftInfoGetPraiseBtn, dailyLeftInfoGetPraiseBtnText, true);
			Vector3 donePos;
			donePos = dailyContentsDone.transform.localPosition;
			donePos.y = 0.5139793f;
			dailyContentsDone.transform.localPosition = donePos;
			Vector3 oneKeyPos;
			oneKeyPos = dailyLeftInfoOneKeyBtn.transform.localPosition;
			oneKeyPos.z = -1000;
			dailyLeftInfoOneKeyBtn.transform.localPosition = oneKeyPos;
		}
		Viewer.sortNum = num;
		object dailyIdAgain;
		dailyIdAgain = Reflect.field(e, "id");
		if (!(dailyIdAgain is String))
		{
			dailyIdAgain = Boo.Lang.Runtime.RuntimeServices.Coerce(dailyIdAgain, typeof(String));
		}
		Viewer.DailyId = (string)dailyIdAgain;
	}

	/// <summary>
	/// Builds a Daily click event from UIDaily. For either button it first posts Select through
	/// sendSelect and then posts again with its own name and parameters. A press from any other
	/// object posts with an empty EventThingsName.
	/// </summary>
	public virtual void on_release(Notification e)
	{
		if (_slip && _slip.back_is_sliping())
		{
			return;
		}
		ev = new DynamicObject();
		string text;
		text = string.Empty;
		Reflect.setField(ev, "EventType", "click");
		Reflect.setField(ev, "EventNode", "Daily");
		Reflect.setField(ev, "EventFrom", "UIDaily");
		// game_set_figure_select has an empty body in this class.
		if (Viewer.IsSelect)
		{
			this.game_set_figure_select(Viewer.sortNum);
		}
		// The notification data is taken as the pressed GameObject, and its name picks the branch.
		if (((UnityEngine.Object)(e.data as GameObject)).name == "Daily_left_info_Get_Praise_Btn")
		{
			text = "GainReward";
			// sendSelect sets EventThingsName and EventParam on the same ev and posts it. The
			// lines after it overwrite both fields, so Select has to be posted before the button's
			// own parameters are set.
			this.sendSelect();
			DynamicObject gainParam;
			gainParam = new DynamicObject();
			Reflect.setField(gainParam, "DailyId", Viewer.DailyId);
			Reflect.setField(gainParam, "SortNum", Viewer.sortNum);
			Reflect.setField(ev, "EventParam", gainParam);
		}
		else if (((UnityEngine.Object)(e.data as GameObject)).name == "Daily_left_info_One_Key_Btn")
		{
			text = "QuickCompleteTips";
			this.sendSelect();
			DynamicObject quickParam;
			quickParam = new DynamicObject();
			Reflect.setField(quickParam, "index", Viewer.sortNum);
			Reflect.setField(quickParam, "id", Viewer.DailyId);
			Reflect.setField(quickParam, "name", Viewer.DailyName);
			Reflect.setField(ev, "EventParam", quickParam);
		}
		Reflect.setField(ev, "EventThingsName", text);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ev);
	}

	/// <summary>
	/// Posts Select with the stored sort index on main_on_event. It needs ev to exist already,
	/// which on_release guarantees by creating it first.
	/// </summary>
	public virtual void sendSelect()
	{
		Reflect.setField(ev, "EventThingsName", "Select");
		Reflect.setField(ev, "EventParam", Viewer.sortNum);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ev);
	}

	public virtual void game_set_figure_select(int num)
	{
	}

	/// <summary>
	/// Sets the text mesh text; the color argument has no effect on the result.
	/// </summary>
	public virtual void set_gameobject_text_contents(GameObject obj, string text_s, string color)
	{
		TextMesh textMesh;
		textMesh = null;
		textMesh = (TextMesh)obj.GetComponent(typeof(TextMesh));
		textMesh.text = text_s;
		if (!(color == string.Empty))
		{
		}
	}

	/// <summary>
	/// flag true gives the claimable look: a dark label and sprite region (838, 212) at 151×72.
	/// false gives a white label and region (838, 284) at 151×64. Both branches set the same label
	/// text and the same material. set_mesh_uv applies the new region.
	/// </summary>
	public virtual void Gain_Button_Statu(GameObject obj, GameObject textObj, bool flag)
	{
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV;
		the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		if (flag)
		{
			((TextMesh)textObj.GetComponent(typeof(TextMesh))).text = ColorFont.getColorText("#754201", "领取奖励");
			((MeshRenderer)obj.GetComponent(typeof(MeshRenderer))).renderer.material = Viewer.button_matrial[1];
			the_2D_Tile_Sprite_MeshUV.SpriteX = 838;
			the_2D_Tile_Sprite_MeshUV.SpriteY = 212;
			the_2D_Tile_Sprite_MeshUV.SpriteWidth = 151;
			the_2D_Tile_Sprite_MeshUV.SpriteHeight = 72;
		}
		else
		{
			((TextMesh)textObj.GetComponent(typeof(TextMesh))).text = ColorFont.getColorText("#ffffff", "领取奖励");
			((MeshRenderer)obj.GetComponent(typeof(MeshRenderer))).renderer.material = Viewer.button_matrial[1];
			the_2D_Tile_Sprite_MeshUV.SpriteX = 838;
			the_2D_Tile_Sprite_MeshUV.SpriteY = 284;
			the_2D_Tile_Sprite_MeshUV.SpriteWidth = 151;
			the_2D_Tile_Sprite_MeshUV.SpriteHeight = 64;
		}
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
	}

	/// <summary>
	/// Moves the object to y 0.4922678 when shown or to y -20 when hidden, keeping its x and z.
	/// </summary>
	public virtual void set_gameobject_show_hide(GameObject obj, bool flag_s)
	{
		if (flag_s)
		{
			Vector3 shownPos;
			shownPos = obj.transform.localPosition;
			shownPos.y = 0.4922678f;
			obj.transform.localPosition = shownPos;
		}
		else
		{
			Vector3 hiddenPos;
			hiddenPos = obj.transform.localPosition;
			hiddenPos.y = -20;
			obj.transform.localPosition = hiddenPos;
		}
	}

	/// <summary>
	/// Unboxes the record's X and Y as floats into the sprite's region origin, then rebuilds its
	/// UVs.
	/// </summary>
	private void pic_position_set(Transform obj, DynamicObject p)
	{
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV;
		the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		the_2D_Tile_Sprite_MeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(p, "X"));
		the_2D_Tile_Sprite_MeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(p, "Y"));
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
	}

	/// <summary>
	/// Puts the panel into the completed layout regardless of e: claimable claim button, one-key
	/// button at z -1000, done marker at y 0.4922678. AllItems must contain index, or the ArrayList
	/// indexer throws.
	/// </summary>
	public virtual void refresh_onekey_statu(int index, DynamicObject e)
	{
		Transform transform;
		transform = AllItems[index] as Transform;
		string text;
		text = null;
		text = conten;
		if (!RuntimeServices.EqualityOperator(Reflect.field(e, "Content"), null))
		{
		}
		GameObject dailyLeftInfoGetPraiseBtn;
		dailyLeftInfoGetPraiseBtn = Viewer.Daily_left_info_Get_Praise_Btn;
		GameObject dailyLeftInfoGetPraiseBtnText;
		dailyLeftInfoGetPraiseBtnText = Viewer.Daily_left_info_Get_Praise_Btn_text;
		GameObject dailyLeftInfoOneKeyBtn;
		dailyLeftInfoOneKeyBtn = Viewer.Daily_left_info_One_Key_Btn;
		this.Gain_Button_Statu(dailyLeftInfoGetPraiseBtn, dailyLeftInfoGetPraiseBtnText, true);
		GameObject dailyContentsDone;
		Vector3 oneKeyPos;
		oneKeyPos = dailyLeftInfoOneKeyBtn.transform.localPosition;
		oneKeyPos.z = -1000;
		dailyLeftInfoOneKeyBtn.transform.localPosition = oneKeyPos;
		dailyContentsDone = Viewer.DailyContents_done;
		Vector3 donePos;
		donePos = dailyContentsDone.transform.localPosition;
		donePos.y = 0.4922678f;
		dailyContentsDone.transform.localPosition = donePos;
	}
}
