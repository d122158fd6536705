/*
 * Runs the service-pack panel: it listens for panel data and show or hide notifications, builds a
 * tab control, an edit box and a pool of 20 reward rows, and redraws the right-hand area whenever
 * a category or tab changes. Data arrives in on_HxServicePacksInfo and is kept in SelectArrayData,
 * which common_set and servicepack_type_button_change later index into. Button clicks go to
 * on_release, which turns them into "main_on_event" notifications through sendData. The isPast,
 * GainRewardId and GainEventThingsName fields carry state from the last redraw to the next click.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class M_ServicePacks : MonoBehaviour
{
	private int typeNum;

	private int Select_Length;

	private C_ServicePacks_Special c_special;

	private C_EditText c_edit;

	private C_ServicePacks_TypeBtn c_infoItem;

	private bool isPast;

	private object SelectArrayData;

	private object GainRewardId;

	private string GainEventThingsName;

	private ArrayList AllItems;

	private int NowArrayIndex;

	/// <summary>
	/// Row spacing of the reward list; setListData uses the same literal for the scroll length, so
	/// the two must change together.
	/// </summary>
	[NonSerialized]
	private static float Y_start = 0.349132f;

	private double totalNums;

	private double progessWidth;

	public V_ServicePacks Viewer;

	public NotificationCenter Msger;

	/// <summary>
	/// totalNums is the full x scale and progessWidth the full sprite width of the progress bar;
	/// set_progess multiplies both by the current/total ratio.
	/// </summary>
	public M_ServicePacks()
	{
		AllItems = new ArrayList();
		totalNums = 2.243887f;
		progessWidth = 287;
	}

	public virtual void Start()
	{
		init();
	}

	private void init()
	{
		// Registration must happen before CreatePerfabDone is posted, so that panel data sent in
		// reply reaches the handlers.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxServicePacksInfo");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxServicePacksShowClose");
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
		Msger.AddObserver(this, "servicepack_type_button_change");
		// The seven category tabs and the Gain and Tip buttons all report to on_release, which
		// tells them apart by the sender GameObject.
		for (int i = 0; 7 > i; i++)
		{
			Viewer.Type_button[i].AddObserver(this, "on_release");
		}
		Viewer.HashMap["GainBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["TipBtn"].Button.AddObserver(this, "on_release");
		init_control();
	}

	private void init_control()
	{
		c_edit = new C_EditText();
		c_edit.Build(Msger, Viewer.EditText, transform);
		c_edit.setEnabled(true, 36);
		// The pool size of 20 caps the number of list entries setListData can show.
		create_all_Ietm(20);
	}

	/// <summary>
	/// "Show" sets the global click layer to 1, the value the Tip button restores after the
	/// description popup has raised it to 2. "Hide" announces teardown and then destroys every
	/// child control this panel created.
	/// </summary>
	private void on_HxServicePacksShowClose(Notification e)
	{
		object obj = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(obj, "Show"))
		{
			ClickLayer.NowClickLayer = 1;
		}
		else if (RuntimeServices.EqualityOperator(obj, "Hide"))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control");
			my_destroy();
		}
	}

	private void my_destroy()
	{
		if (c_special != null)
		{
			c_special.Destroy();
		}
		if (c_infoItem != null)
		{
			c_infoItem.Destroy();
		}
		for (int i = 0; i < AllItems.Count; i++)
		{
			// Every entry was added by create_all_Ietm, so the cast is expected to succeed.
			C_ServicePacks_RewardsItem c_ServicePacks_RewardsItem = AllItems[i] as C_ServicePacks_RewardsItem;
			c_ServicePacks_RewardsItem.Destroy();
		}
		AllItems.Clear();
	}

	private void on_HxServicePacksInfo(Notification e)
	{
		// A "Show" message is ignored here because on_HxServicePacksShowClose handles it.
		// Otherwise EventParam is kept in SelectArrayData before the name is checked, so it is
		// replaced even for names that match no branch.
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Show"))
		{
			return;
		}
		SelectArrayData = Reflect.field(e.data, "EventParam");
		object obj = Reflect.field(e.data, "EventThingsName");
		// All six category replies are drawn the same way. Only the tab that was pressed in
		// on_release differs.
		if (RuntimeServices.EqualityOperator(obj, "CelebrateOpen"))
		{
			common_set();
		}
		else if (RuntimeServices.EqualityOperator(obj, "RegisteTwo"))
		{
			common_set();
		}
		else if (RuntimeServices.EqualityOperator(obj, "RegisteThree"))
		{
			common_set();
		}
		else if (RuntimeServices.EqualityOperator(obj, "RegisteSeven"))
		{
			common_set();
		}
		else if (RuntimeServices.EqualityOperator(obj, "RegisteTwentyFirst"))
		{
			common_set();
		}
		else if (RuntimeServices.EqualityOperator(obj, "RegisteTwentyEighth"))
		{
			common_set();
		}
		else if (RuntimeServices.EqualityOperator(obj, "CheckInfo") && RuntimeServices.ToBool(SelectArrayData))
		{
			Viewer.ServicePack_Des_instruct_equip_drug_tips.change_text(Std.@string(SelectArrayData));
			Viewer.ServicePack_Des_instruct.SetActive(true);
			ClickLayer.NowClickLayer = 2;
		}
	}

	/// <summary>
	/// Hides the reward, gain-button, progress and card-count groups and blanks the list headers,
	/// so each redraw starts from an empty right pane.
	/// </summary>
	private void init_state()
	{
		Viewer.ServicePacks_GetterRewards.SetActive(false);
		Viewer.ServicePacks_IsGet_Reward_Btn.SetActive(false);
		Viewer.ServicePacks_Qualification_Progress.SetActive(false);
		Viewer.ServicePacks_Series_Cards_Nums.SetActive(false);
		set_title_tag_text(string.Empty, string.Empty);
	}

	private void common_set()
	{
		// Reads the array length, then uses element 0 to set the expired marker and texts before
		// the tab control is built. With no elements it hides both the tab control and the content
		// box.
		Select_Length = HxArray.getLength(SelectArrayData as Array);
		init_state();
		if (Select_Length > 0)
		{
			object obj = HxArray.getChildByIndex(SelectArrayData as Array, 0);
			if (RuntimeServices.EqualityOperator(Reflect.field(Reflect.field(obj, "Data"), "State"), "EXPIRED"))
			{
				isPast = true;
			}
			else
			{
				isPast = false;
			}
			set_right_contents(isPast, Reflect.field(obj, "Contents") as string, Reflect.field(obj, "ContentText") as string);
			set_Select_Contents();
			Viewer.ServicePacks_Right_Contents_Box.SetActive(true);
			if (c_infoItem != null)
			{
				c_infoItem.SetViewerActive(true);
			}
		}
		else
		{
			// Both texts are markup-only prefixes with no visible words, which clear the colour
			// text fields.
			set_right_contents(false, "<s:0.05><c:ffff00>", "<s:0.05><c:ffff00>");
			if (c_infoItem != null)
			{
				c_infoItem.SetViewerActive(false);
			}
			Viewer.ServicePacks_Right_Contents_Box.SetActive(false);
		}
	}

	/// <summary>
	/// Empty or null strings leave the previous text in place. Only the expired marker is always
	/// updated.
	/// </summary>
	public virtual void set_right_contents(bool b, string _Contents, string _ContentText)
	{
		if (b)
		{
			Viewer.ServicePacks_Right_Contents_past.renderer.enabled = true;
		}
		else
		{
			Viewer.ServicePacks_Right_Contents_past.renderer.enabled = false;
		}
		if (!string.IsNullOrEmpty(_Contents))
		{
			Viewer.Left_ColorText.change_text(_Contents);
		}
		if (!string.IsNullOrEmpty(_ContentText))
		{
			Viewer.Right_ColorText.change_text(_ContentText);
		}
	}

	/// <summary>
	/// The tab control is created once and reused. Later calls only rename its tabs for the new
	/// array.
	/// </summary>
	private void set_Select_Contents()
	{
		if (c_infoItem != null)
		{
			c_infoItem.Set_Button_Name(Viewer.TypeBtn_Pos.localPosition, Select_Length, SelectArrayData);
			return;
		}
		c_infoItem = new C_ServicePacks_TypeBtn();
		c_infoItem.Build(Msger, Viewer.TypeBtn_Parent);
		c_infoItem.Set_Button_Name(Viewer.TypeBtn_Pos.localPosition, Select_Length, SelectArrayData);
	}

	/// <summary>
	/// e.data is a tab index, the same notification name M_ServicePacks_TypeBtn posts. The indexed
	/// element's Data drives the expired marker, and its Type picks the layout in
	/// showRewardContent.
	/// </summary>
	private void servicepack_type_button_change(Notification e)
	{
		int index = RuntimeServices.UnboxInt32(e.data);
		object childByIndex = HxArray.getChildByIndex(SelectArrayData as Array, index);
		object obj = Reflect.field(childByIndex, "Data");
		object type = Reflect.field(childByIndex, "Type");
		if (RuntimeServices.EqualityOperator(Reflect.field(Reflect.field(childByIndex, "Data"), "State"), "EXPIRED"))
		{
			isPast = true;
		}
		else
		{
			isPast = false;
		}
		set_right_contents(isPast, Reflect.field(childByIndex, "Contents") as string, Reflect.field(childByIndex, "ContentText") as string);
		showRewardContent(obj, type);
	}

	/// <summary>
	/// Lays out the pool row by row. For example, row i = 2 gets y = start.y + 2 * 0.349132 -
	/// 2.307289 = start.y - 1.609025, with x shifted by -3.838017 and z by +4.
	/// </summary>
	private void create_all_Ietm(int ItemsNums)
	{
		AllItems = new ArrayList();
		Vector3 vector = default(Vector3);
		for (int i = 0; i < ItemsNums; i++)
		{
			C_ServicePacks_RewardsItem c_ServicePacks_RewardsItem = new C_ServicePacks_RewardsItem();
			c_ServicePacks_RewardsItem.Build(Msger, Viewer.RewardItem_Parent);
			vector.x = Viewer.RewardItem_StartPoint.localPosition.x - 3.838017f;
			vector.y = Viewer.RewardItem_StartPoint.localPosition.y + (float)i * Y_start - 2.307289f;
			vector.z = Viewer.RewardItem_StartPoint.localPosition.z + 4;
			c_ServicePacks_RewardsItem.Set_Position(i, vector);
			AllItems.Add(c_ServicePacks_RewardsItem);
		}
	}

	/// <summary>
	/// Shows the first ItemsNums pooled rows and hides the rest; clean_item(0) hides them all.
	/// </summary>
	private void clean_item(int ItemsNums)
	{
		for (int i = 0; i < AllItems.Count; i++)
		{
			C_ServicePacks_RewardsItem c_ServicePacks_RewardsItem = AllItems[i] as C_ServicePacks_RewardsItem;
			if (i < ItemsNums)
			{
				c_ServicePacks_RewardsItem.SetViewerActive(true);
			}
			else
			{
				c_ServicePacks_RewardsItem.SetViewerActive(false);
			}
		}
	}

	/// <summary>
	/// Clears everything first, then picks a layout by type. An empty type shows only the gain
	/// button. A "card" type also shows the card count and makes gains use the edit text. "talent"
	/// shows a progress bar. The remaining known types show a list with their own header texts. An
	/// unknown type leaves the pane cleared.
	/// </summary>
	private void showRewardContent(object contentsData, object type)
	{
		init_state();
		clean_item(0);
		if (RuntimeServices.EqualityOperator(type, string.Empty))
		{
			set_gainBtn_state(contentsData, true, false);
			Viewer.ServicePacks_IsGet_Reward_Btn.SetActive(true);
		}
		else if (RuntimeServices.EqualityOperator(type, "card"))
		{
			set_gainBtn_state(contentsData, true, true);
			Viewer.ServicePacks_IsGet_Reward_Btn.SetActive(true);
			Viewer.ServicePacks_Series_Cards_Nums.SetActive(true);
		}
		else if (RuntimeServices.EqualityOperator(type, "talent"))
		{
			int current = RuntimeServices.UnboxInt32(Reflect.field(contentsData, "Current"));
			int total = RuntimeServices.UnboxInt32(Reflect.field(contentsData, "Total"));
			// Current is clamped so the bar and text never exceed full. For example, current 7
			// with total 5 shows "5/5" and a full bar.
			if (current >= total)
			{
				current = total;
			}
			string text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(current, "/"), total);
			set_progess(current, total);
			set_gainBtn_state(contentsData, true, false);
			Viewer.ServicePacks_Qualification_Progress_text.text = text;
			Viewer.ServicePacks_IsGet_Reward_Btn.SetActive(true);
			Viewer.ServicePacks_Qualification_Progress.SetActive(true);
		}
		else if (RuntimeServices.EqualityOperator(type, "gather"))
		{
			set_title_tag_text("参悟人数", "奖励");
			setListData(contentsData, false);
		}
		else if (RuntimeServices.EqualityOperator(type, "soul"))
		{
			set_title_tag_text("变身等级", "奖励");
			// Soul and vip rows are clickable. Soul passes type 1 and vip keeps the default 0,
			// which the row uses to choose its click event.
			setListData(contentsData, true, 1);
		}
		else if (RuntimeServices.EqualityOperator(type, "tatoo"))
		{
			set_title_tag_text("符文需求", "奖励");
			setListData(contentsData, false);
		}
		else if (RuntimeServices.EqualityOperator(type, "gem"))
		{
			set_title_tag_text("洗练", "奖励");
			setListData(contentsData, false);
		}
		else if (RuntimeServices.EqualityOperator(type, "star"))
		{
			set_title_tag_text("完成条件", "奖励");
			setListData(contentsData, false);
		}
		else if (RuntimeServices.EqualityOperator(type, "vip"))
		{
			set_title_tag_text("VIP等级", "声望奖励");
			setListData(contentsData, true);
		}
	}

	/// <summary>
	/// The ints arrive as doubles, so the ratio is not truncated. For example, 3 of 4 gives 0.75, a
	/// sprite width of 287 * 0.75 = 215.25 and an x scale of 2.243887 * 0.75 ≈ 1.68291525.
	/// </summary>
	public virtual void set_progess(double cur_num, double total_num)
	{
		double num = cur_num / total_num;
		Transform progess_bar = Viewer.ServicePacks_Qualification_Progress_progressBar;
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)progess_bar.GetComponent("The_2D_Tile_Sprite_MeshUV");
		the_2D_Tile_Sprite_MeshUV.SpriteWidth = (float)(progessWidth * num);
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
		Vector3 localScale = progess_bar.transform.localScale;
		localScale.x = (float)(totalNums * num);
		progess_bar.transform.localScale = localScale;
	}

	/// <summary>
	/// Styles the gain button from the State field and records what a later Gain click should send.
	/// A missing or falsy State counts as claimable. A truthy state other than the three listed
	/// leaves the button and isPast as they were.
	/// </summary>
	private void set_gainBtn_state(object e, bool GainState, bool IsObject)
	{
		if (GainState)
		{
			object obj = Reflect.field(e, "State");
			if (RuntimeServices.ToBool(obj))
			{
				if (RuntimeServices.EqualityOperator(obj, "IN_PROGRESS"))
				{
					// MyClickLayer is set to 0 for unclaimable states and to 1, the layer used
					// while the panel is shown, for claimable ones.
					Viewer.HashMap["GainBtn"].Button.MyClickLayer = 0;
					isPast = false;
					Item_Gain_Button_Statu(Viewer.HashMap["GainBtn"].GameObj, Viewer.HashMap["GainBtn"].text, false);
				}
				else if (RuntimeServices.EqualityOperator(obj, "COMPLETED"))
				{
					Viewer.HashMap["GainBtn"].Button.MyClickLayer = 1;
					isPast = false;
					Item_Gain_Button_Statu(Viewer.HashMap["GainBtn"].GameObj, Viewer.HashMap["GainBtn"].text, true);
				}
				else if (RuntimeServices.EqualityOperator(obj, "EXPIRED"))
				{
					Viewer.HashMap["GainBtn"].Button.MyClickLayer = 0;
					isPast = true;
					Item_Gain_Button_Statu(Viewer.HashMap["GainBtn"].GameObj, Viewer.HashMap["GainBtn"].text, false);
				}
			}
			else
			{
				Viewer.HashMap["GainBtn"].Button.MyClickLayer = 1;
				Item_Gain_Button_Statu(Viewer.HashMap["GainBtn"].GameObj, Viewer.HashMap["GainBtn"].text, true);
			}
		}
		// A normal gain sends the row's Id with "GainReward". A card gain sends "GainCardReward",
		// and on_release takes its parameter from the edit text at click time.
		if (!IsObject)
		{
			GainRewardId = Reflect.field(e, "Id");
			GainEventThingsName = "GainReward";
		}
		else
		{
			GainEventThingsName = "GainCardReward";
		}
	}

	/// <summary>
	/// flag true selects sprite row 70. false selects row 283 and greys the label. The true branch
	/// does not reset the label colour.
	/// </summary>
	private void Item_Gain_Button_Statu(GameObject obj, TextMesh textObj, bool flag)
	{
		The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
		if (flag)
		{
			the_2D_Tile_Sprite_MeshUV.SpriteY = 70;
		}
		else
		{
			textObj.color = new Color(0.898f, 0.898f, 0.898f, 1f);
			the_2D_Tile_Sprite_MeshUV.SpriteY = 283;
		}
		the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
	}

	/// <summary>
	/// The scroll end distance is row spacing times count; for example, 5 entries give 5 * 0.349132
	/// = 1.74566. The count must not exceed the 20 pooled rows, because AllItems is indexed
	/// directly.
	/// </summary>
	private void setListData(object arrData, bool isClick, int type = 0)
	{
		Viewer.ServicePacks_GetterRewards.SetActive(true);
		int length = HxArray.getLength(arrData as Array);
		Viewer.ServicePacks_Drag_Part_Back.reset_page_pos();
		Viewer.ServicePacks_Drag_Part_Back.set_end_edge_pos_dis(new Vector3(0f, 0.349132f * (float)length, 0f));
		C_ServicePacks_RewardsItem c_ServicePacks_RewardsItem = null;
		for (int i = 0; i < length; i++)
		{
			c_ServicePacks_RewardsItem = (AllItems[i] as C_ServicePacks_RewardsItem);
			c_ServicePacks_RewardsItem.SetViewerActive(true);
			c_ServicePacks_RewardsItem.Set_infoData(Viewer.ServicePacks_Drag_Part_Back, isClick, type, HxArray.getChildByIndex(arrData as Array, i));
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "ServicePack_Show_Area");
	}

	private void set_title_tag_text(string leftText, string middleText)
	{
		Viewer.ServicePacks_GetterRewards_left_fixed_text.text = leftText;
		Viewer.ServicePacks_GetterRewards_middle_fixed_text.text = middleText;
	}

	/// <summary>
	/// Tabs 0 to 5 request their category's data and set flag so the normal content box is shown.
	/// Tab 6 opens the special view and keeps flag false. Gain and Tip return early, so they skip
	/// the tab restyling below.
	/// </summary>
	private void on_release(Notification e)
	{
		GameObject gameObject = e.data as GameObject;
		bool flag = default(bool);
		if (gameObject == Viewer.Type_button_obj[0])
		{
			typeNum = 0;
			flag = true;
			sendData("CelebrateOpen");
		}
		else if (gameObject == Viewer.Type_button_obj[1])
		{
			flag = true;
			typeNum = 1;
			sendData("RegisteTwo");
		}
		else if (gameObject == Viewer.Type_button_obj[2])
		{
			flag = true;
			typeNum = 2;
			sendData("RegisteThree");
		}
		else if (gameObject == Viewer.Type_button_obj[3])
		{
			flag = true;
			typeNum = 3;
			sendData("RegisteSeven");
		}
		else if (gameObject == Viewer.Type_button_obj[4])
		{
			flag = true;
			typeNum = 4;
			sendData("RegisteTwentyFirst");
		}
		else if (gameObject == Viewer.Type_button_obj[5])
		{
			flag = true;
			typeNum = 5;
			sendData("RegisteTwentyEighth");
		}
		else if (gameObject == Viewer.Type_button_obj[6])
		{
			typeNum = 6;
			flag = false;
			if (c_infoItem != null)
			{
				c_infoItem.SetViewerActive(false);
			}
			if (c_special == null)
			{
				c_special = new C_ServicePacks_Special();
				c_special.Build();
			}
			Viewer.ServicePacks_Right_Contents_past.renderer.enabled = false;
		}
		else
		{
			if (gameObject == Viewer.HashMap["GainBtn"].GameObj)
			{
				// For card rewards the parameter is the edit-box text read now, replacing the
				// stored Id.
				if (GainEventThingsName == "GainCardReward")
				{
					GainRewardId = c_edit.GetContent();
				}
				sendData(GainEventThingsName, GainRewardId);
				return;
			}
			if (gameObject == Viewer.HashMap["TipBtn"].GameObj)
			{
				Viewer.ServicePack_Des_instruct.SetActive(false);
				Viewer.ServicePack_Des_instruct_equip_drug_tips.change_text("<s:0.042><c:ff0000>");
				ClickLayer.NowClickLayer = 1;
				return;
			}
		}
		// The special view and the normal content box are shown alternately. Leaving for the
		// special view also blanks the texts and hides the reward rows.
		if (c_special != null)
		{
			c_special.SetViewerActive(!flag);
		}
		Viewer.ContentBox_obj.SetActive(flag);
		if (!flag)
		{
			Viewer.Left_ColorText.change_text("<s:0.042><c:ff0000>");
			Viewer.Right_ColorText.change_text("<s:0.042><c:ff0000>");
			init_state();
			clean_item(0);
		}
		// The selected tab gets sprite row 282 and white text. The other six get row 352 and
		// orange text.
		for (int i = 0; 7 > i; i++)
		{
			if (i == typeNum)
			{
				set_meshUV(Viewer.Type_button_trans_uv[i], 282);
				Viewer.Type_button_trans_txt[i].color = new Color(1f, 1f, 1f, 1f);
			}
			else
			{
				set_meshUV(Viewer.Type_button_trans_uv[i], 352);
				Viewer.Type_button_trans_txt[i].color = new Color(0.976f, 0.639f, 0.224f, 1f);
			}
		}
	}

	private void set_meshUV(The_2D_Tile_Sprite_MeshUV _mesh, int _y)
	{
		_mesh.SpriteY = _y;
		_mesh.set_mesh_uv();
	}

	/// <summary>
	/// Wraps a click as a dynamic object with fixed type, node and source fields, and posts it on
	/// the default center as "main_on_event".
	/// </summary>
	private void sendData(string EventThingsName, object EventParam = null)
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", "ServicePacks");
		Reflect.setField(dynamicObject, "EventFrom", "UIServicePacks");
		Reflect.setField(dynamicObject, "EventThingsName", EventThingsName);
		Reflect.setField(dynamicObject, "EventParam", EventParam);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}
}
