using System;
using Boo.Lang.Runtime;
using UnityEngine;
using haxe.lang;

/// <summary>
/// Controller for one daily-task row: fills its name, description, icon and up to three reward
/// slots from a dynamic task record, and turns clicks on its two buttons into "main_on_event"
/// notifications.
/// </summary>
[Serializable]
public class M_DailyContents : MonoBehaviour
{
	public V_DailyContents Viewer;

	public NotificationCenter Msger;

	public System.Collections.ArrayList AllItems;

	private DynamicObject ev;

	[NonSerialized]
	private static float X_start;

	[NonSerialized]
	private static float Y_start = 1.1284293f;

	private string conten;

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
	/// Both buttons report to the same on_release, which tells them apart by the clicked object's
	/// name, so the scene object names must stay "Daily_left_info_Get_Praise_Btn" and
	/// "Daily_left_info_One_Key_Btn".
	/// </summary>
	private void init()
	{
		GuiButtonWithEvent guiButtonWithEvent;
		guiButtonWithEvent = (GuiButtonWithEvent)Viewer.Daily_left_info_Get_Praise_Btn.GetComponent("GuiButtonWithEvent");
		guiButtonWithEvent.AddObserver(this, "on_release");
		GuiButtonWithEvent guiButtonWithEvent2;
		guiButtonWithEvent2 = (GuiButtonWithEvent)Viewer.Daily_left_info_One_Key_Btn.GetComponent("GuiButtonWithEvent");
		guiButtonWithEvent2.AddObserver(this, "on_release");
	}

	/// <summary>
	/// Expects e to carry taskName, taskContent, point, rewards, taskName, id and state; non-string
	/// or non-object fields are coerced through the Boo runtime before use. num is the row's sort
	/// index and is sent back with every click.
	/// </summary>
	public virtual void Set_Item_Data(Slip drag_back_obj, int num, DynamicObject e)
	{
		object obj;
		obj = Reflect.field(e, "rewards");
		Transform transform;
		transform = Viewer.DailyContents_label.transform;
		this._slip = drag_back_obj;
		TextMesh textMesh;
		textMesh = (TextMesh)transform.GetComponent(typeof(TextMesh));
		string str;
		str = "#f9b055";
		object obj2;
		obj2 = Reflect.field(e, "taskName");
		if (!(obj2 is String))
		{
			obj2 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj2, typeof(String));
		}
		string text;
		text = ColorFont.getColorText(str, (string)obj2);
		textMesh.text = text;
		GameObject obj3;
		obj3 = Viewer.Daily_huodong_money_huodong_tip;
		this.set_gameobject_text_contents(obj3, (string)(Reflect.field(e, "taskContent") + string.Empty), string.Empty);
		Transform trans_sp;
		trans_sp = Viewer.DailyContents_pic.transform;
		object point;
		point = Reflect.field(e, "point");
		if (!(point is DynamicObject))
		{
			point = Boo.Lang.Runtime.RuntimeServices.Coerce(point, typeof(DynamicObject));
		}
		this.pic_position_set(trans_sp, (DynamicObject)point);
		object obj4;
		obj4 = obj;
		if (!(obj is Array))
		{
			obj4 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj4, typeof(Array));
		}
		int length;
		// The reward slots are indexed by j, so a rewards array longer than the viewer arrays
		// (three entries here) goes out of range.
		length = HxArray.getLength((Array)obj4);
		int i;
		// Hide every reward icon first so a row reused for a task with fewer rewards shows no
		// icons left over from the previous one.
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
			object obj5;
			obj5 = obj;
			if (!(obj is Array))
			{
				obj5 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj5, typeof(Array));
			}
			object childByIndex;
			childByIndex = HxArray.getChildByIndex((Array)obj5, j);
			object obj6;
			obj6 = Reflect.field(childByIndex, "type");
			if (!(obj6 is String))
			{
				obj6 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj6, typeof(String));
			}
			string text2;
			text2 = (string)obj6;
			string text3;
			text3 = text2;
			// Each reward type shares the same text and name slot j and differs only in which icon
			// array is shown next to it.
			if (text3 == "geste")
			{
				TextMesh textMesh2;
				textMesh2 = (TextMesh)Viewer.Daily_huodong_reward_text[j].GetComponent(typeof(TextMesh));
				textMesh2.text = (string)(Reflect.field(childByIndex, "content") + string.Empty);
				TextMesh textMesh3;
				textMesh3 = (TextMesh)Viewer.Daily_huodong_reward_name[j].GetComponent(typeof(TextMesh));
				textMesh3.text = (string)(Reflect.field(childByIndex, "name") + ":");
				Viewer.HeroExploitBmp[j].renderer.enabled = true;
				float x;
				// Places the icon right after the rendered amount text; bounds.size.x is the
				// text's current rendered width, so the icon tracks the length of the number.
				x = textMesh2.transform.localPosition.x + textMesh2.renderer.bounds.size.x;
				Vector3 localPosition;
				localPosition = Viewer.HeroExploitBmp[j].transform.localPosition;
				float x2;
				localPosition.x = x2 = x;
				Vector3 localPosition2;
				Viewer.HeroExploitBmp[j].transform.localPosition = localPosition2 = localPosition;
			}
			else if (text3 == "exp")
			{
				TextMesh textMesh4;
				textMesh4 = (TextMesh)Viewer.Daily_huodong_reward_text[j].GetComponent(typeof(TextMesh));
				textMesh4.text = (string)(Reflect.field(childByIndex, "content") + string.Empty);
				TextMesh textMesh5;
				textMesh5 = (TextMesh)Viewer.Daily_huodong_reward_name[j].GetComponent(typeof(TextMesh));
				textMesh5.text = (string)(Reflect.field(childByIndex, "name") + ":");
				Viewer.HeroExpBmp[j].renderer.enabled = true;
				float x3;
				x3 = textMesh4.transform.localPosition.x + textMesh4.renderer.bounds.size.x;
				Vector3 localPosition3;
				localPosition3 = Viewer.HeroExpBmp[j].transform.localPosition;
				float x4;
				localPosition3.x = x4 = x3;
				Vector3 localPosition4;
				Viewer.HeroExpBmp[j].transform.localPosition = localPosition4 = localPosition3;
			}
			else if (text3 == "gold")
			{
				TextMesh textMesh6;
				textMesh6 = (TextMesh)Viewer.Daily_huodong_reward_text[j].GetComponent(typeof(TextMesh));
				textMesh6.text = (string)(Reflect.field(childByIndex, "content") + string.Empty);
				TextMesh textMesh7;
				textMesh7 = (TextMesh)Viewer.Daily_huodong_reward_name[j].GetComponent(typeof(TextMesh));
				textMesh7.text = (string)(Reflect.field(childByIndex, "name") + ":");
				Viewer.HeroGoldBmp[j].renderer.enabled = true;
				float x5;
				x5 = textMesh6.transform.localPosition.x + textMesh6.renderer.bounds.size.x;
				Vector3 localPosition5;
				localPosition5 = Viewer.HeroGoldBmp[j].transform.localPosition;
				float x6;
				localPosition5.x = x6 = x5;
				Vector3 localPosition6;
				Viewer.HeroGoldBmp[j].transform.localPosition = localPosition6 = localPosition5;
			}
			else if (text3 == "item")
			{
				ColorTextMain colorTextMain;
				colorTextMain = (ColorTextMain)Viewer.Daily_huodong_money_tool_text.GetComponent("ColorTextMain");
				// Prefixes a "<s:0.055>" markup tag plus the reward's own colour field before the
				// content; the ColorTextMain component interprets this string.
				colorTextMain.change_text((string)("<s:0.055>" + Reflect.field(childByIndex, "color") + Reflect.field(childByIndex, "content")));
				Viewer.Daily_huodong_money_tool.renderer.enabled = true;
			}
			else if (text3 == "copper")
			{
				TextMesh textMesh8;
				textMesh8 = (TextMesh)Viewer.Daily_huodong_reward_text[j].GetComponent(typeof(TextMesh));
				textMesh8.text = (string)(Reflect.field(childByIndex, "content") + string.Empty);
				TextMesh textMesh9;
				textMesh9 = (TextMesh)Viewer.Daily_huodong_reward_name[j].GetComponent(typeof(TextMesh));
				textMesh9.text = (string)(Reflect.field(childByIndex, "name") + ":");
				Viewer.HeroMoneyBmp[j].renderer.enabled = true;
				float x7;
				x7 = textMesh8.transform.localPosition.x + textMesh8.renderer.bounds.size.x;
				Vector3 localPosition7;
				localPosition7 = Viewer.HeroMoneyBmp[j].transform.localPosition;
				float x8;
				localPosition7.x = x8 = x7;
				Vector3 localPosition8;
				Viewer.HeroMoneyBmp[j].transform.localPosition = localPosition8 = localPosition7;
			}
		}
		string text4;
		text4 = (string)(Reflect.field(e, "contents") + string.Empty);
		GameObject dailyLeftInfoOneKeyBtn;
		dailyLeftInfoOneKeyBtn = Viewer.Daily_left_info_One_Key_Btn;
		GuiButton guiButton;
		guiButton = (GuiButton)dailyLeftInfoOneKeyBtn.GetComponent("GuiButton");
		Viewer.sortNum = num;
		Viewer.DailyName = (string)(Reflect.field(e, "taskName") + string.Empty);
		object obj7;
		obj7 = Reflect.field(e, "id");
		if (!(obj7 is String))
		{
			obj7 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj7, typeof(String));
		}
		Viewer.DailyId = (string)obj7;
		GameObject dailyLeftInfoGetPraiseBtn;
		dailyLeftInfoGetPraiseBtn = Viewer.Daily_left_info_Get_Praise_Btn;
		GameObject dailyLeftInfoOneKeyBtn2;
		dailyLeftInfoOneKeyBtn2 = Viewer.Daily_left_info_One_Key_Btn;
		GameObject dailyLeftInfoGetPraiseBtnText;
		dailyLeftInfoGetPraiseBtnText = Viewer.Daily_left_info_Get_Praise_Btn_text;
		object obj8;
		obj8 = Reflect.field(e, "state");
		GameObject dailyContentsDone;
		dailyContentsDone = Viewer.DailyContents_done;
		// States other than IN_PROGRESS and COMPLETE leave the buttons and the done marker where
		// the previous data put them.
		if (RuntimeServices.EqualityOperator(obj8, "IN_PROGRESS"))
		{
			this.Gain_Button_Statu(dailyLeftInfoGetPraiseBtn, dailyLeftInfoGetPraiseBtnText, false);
			float y;
			y = 0.206483f;
			Vector3 localPosition9;
			localPosition9 = dailyLeftInfoGetPraiseBtn.transform.localPosition;
			float y2;
			localPosition9.y = y2 = y;
			Vector3 localPosition10;
			dailyLeftInfoGetPraiseBtn.transform.localPosition = localPosition10 = localPosition9;
			int num2;
			// Moving the done marker to y = -1000 and pushing a button to z = -1000 takes them out
			// of view without disabling them, so their observers stay attached.
			num2 = -1000;
			Vector3 localPosition11;
			localPosition11 = dailyContentsDone.transform.localPosition;
			float y3;
			localPosition11.y = y3 = num2;
			Vector3 localPosition12;
			dailyContentsDone.transform.localPosition = localPosition12 = localPosition11;
			int num3;
			num3 = 2;
			Vector3 localPosition13;
			localPosition13 = dailyLeftInfoOneKeyBtn2.transform.localPosition;
			float z;
			// z = 2 puts the one-key button back in its visible depth after a COMPLETE row had
			// pushed it to -1000.
			localPosition13.z = z = num3;
			Vector3 localPosition14;
			dailyLeftInfoOneKeyBtn2.transform.localPosition = localPosition14 = localPosition13;
		}
		else if (RuntimeServices.EqualityOperator(obj8, "COMPLETE"))
		{
			this.Gain_Button_Statu(dailyLeftInfoGetPraiseBtn, dailyLeftInfoGetPraiseBtnText, true);
			float y4;
			y4 = 0.5139793f;
			Vector3 localPosition15;
			localPosition15 = dailyContentsDone.transform.localPosition;
			float y5;
			localPosition15.y = y5 = y4;
			Vector3 localPosition16;
			dailyContentsDone.transform.localPosition = localPosition16 = localPosition15;
			int num4;
			num4 = -1000;
			Vector3 localPosition17;
			localPosition17 = dailyLeftInfoOneKeyBtn2.transform.localPosition;
			float z2;
			localPosition17.z = z2 = num4;
			Vector3 localPosition18;
			dailyLeftInfoOneKeyBtn2.transform.localPosition = localPosition18 = localPosition17;
		}
		Viewer.sortNum = num;
		object obj9;
		obj9 = Reflect.field(e, "id");
		if (!(obj9 is String))
		{
			obj9 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj9, typeof(String));
		}
		Viewer.DailyId = (string)obj9;
	}

	/// <summary>
	/// Ignores clicks while the row's scroll container is still sliding, so a drag that ends over a
	/// button does not trigger it.
	/// </summary>
	public virtual void on_release(Notification e)
	{
		if (_slip && _slip.back_is_sliping())
		{
			return;
		}
		// A fresh event object is built per click; sendSelect posts on the same object before its
		// EventThingsName and EventParam are overwritten for the button's own event.
		ev = new DynamicObject();
		string text;
		text = string.Empty;
		Reflect.setField(ev, "EventType", "click");
		Reflect.setField(ev, "EventNode", "Daily");
		Reflect.setField(ev, "EventFrom", "UIDaily");
		if (Viewer.IsSelect)
		{
			this.game_set_figure_select(Viewer.sortNum);
		}
		// A click from any object other than the two named buttons still posts an event, with an
		// empty EventThingsName.
		if (((UnityEngine.Object)(e.data as GameObject)).name == "Daily_left_info_Get_Praise_Btn")
		{
			text = "GainReward";
			this.sendSelect();
			DynamicObject obj;
			obj = new DynamicObject();
			Reflect.setField(obj, "DailyId", Viewer.DailyId);
			Reflect.setField(obj, "SortNum", Viewer.sortNum);
			Reflect.setField(ev, "EventParam", obj);
		}
		else if (((UnityEngine.Object)(e.data as GameObject)).name == "Daily_left_info_One_Key_Btn")
		{
			text = "QuickCompleteTips";
			this.sendSelect();
			DynamicObject obj2;
			obj2 = new DynamicObject();
			Reflect.setField(obj2, "index", Viewer.sortNum);
			Reflect.setField(obj2, "id", Viewer.DailyId);
			Reflect.setField(obj2, "name", Viewer.DailyName);
			Reflect.setField(ev, "EventParam", obj2);
		}
		Reflect.setField(ev, "EventThingsName", text);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ev);
	}

	/// <summary>
	/// Posts a "Select" event for this row's sort index ahead of the button event; relies on ev
	/// already holding the EventType, EventNode and EventFrom set by on_release.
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
	/// flag true shows the claimable look, false the inactive look; both use the same material and
	/// differ in text colour and the sprite rectangle picked from it.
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
		// The new sprite rectangle only takes effect once the mesh UVs are rebuilt here.
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
	}

	public virtual void set_gameobject_show_hide(GameObject obj, bool flag_s)
	{
		if (flag_s)
		{
			float y;
			y = 0.4922678f;
			Vector3 localPosition;
			localPosition = obj.transform.localPosition;
			float y2;
			localPosition.y = y2 = y;
			Vector3 localPosition2;
			obj.transform.localPosition = localPosition2 = localPosition;
		}
		else
		{
			int num;
			num = -20;
			Vector3 localPosition3;
			localPosition3 = obj.transform.localPosition;
			float y3;
			localPosition3.y = y3 = num;
			Vector3 localPosition4;
			obj.transform.localPosition = localPosition4 = localPosition3;
		}
	}

	/// <summary>
	/// Selects the task icon from the shared sprite sheet using the X and Y values of the task's
	/// point field.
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
	/// Switches a row to the completed look after a one-key finish: claim button active, one-key
	/// button pushed out of view, done marker shown.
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
		int num;
		num = -1000;
		Vector3 localPosition;
		localPosition = dailyLeftInfoOneKeyBtn.transform.localPosition;
		float z;
		localPosition.z = z = num;
		Vector3 localPosition2;
		dailyLeftInfoOneKeyBtn.transform.localPosition = localPosition2 = localPosition;
		dailyContentsDone = Viewer.DailyContents_done;
		float y;
		y = 0.4922678f;
		Vector3 localPosition3;
		localPosition3 = dailyContentsDone.transform.localPosition;
		float y2;
		localPosition3.y = y2 = y;
		Vector3 localPosition4;
		dailyContentsDone.transform.localPosition = localPosition4 = localPosition3;
	}
}
