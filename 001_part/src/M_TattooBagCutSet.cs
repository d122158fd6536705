/*
 * Drives a tattoo-bag panel: builds a paged grid of tattoo slot items, fills them from a Tattoos
 * array, and keeps one selected tattoo highlighted. It also turns button presses and notifications
 * into UI changes or "main_on_event" click events. Start must run before TattooAllInit, because
 * init creates AllTattoo and selectedItemParam and AddEventListeners subscribes the handlers.
 * Several handlers share state: the selection record selectedItemParam, the highlight flags,
 * saleOfState and wear. That state decides whether the right-side highlight is shown and what the
 * equip button does.
 */
using System;
using System.Collections;
using System.Text;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class M_TattooBagCutSet : MonoBehaviour
{
	/// <summary>
	/// View object holding every transform, text and button this class moves or relabels.
	/// </summary>
	public V_TattooBagCutSet Viewer;

	/// <summary>
	/// Panel-local notification center, used for item-level messages; global messages go through
	/// NotificationCenter.DefaultCenter().
	/// </summary>
	public NotificationCenter Msger;

	private bool itemSelectedBgShow;

	private bool leftItemSelectedBgShow;

	/// <summary>
	/// True between the "Show" and "Hide" change events; while set, clicks on items do not move the
	/// highlight.
	/// </summary>
	private bool saleOfState;

	private Vector3 selectedItemPos;

	private object allGoodsInfo;

	private int tattoosNum;

	/// <summary>
	/// Starts true and is recomputed by TattooAllInit: true only when the selected Id matched some
	/// tattoo's SampleId.
	/// </summary>
	private bool selectedItemHasExist = true;

	private C_TattooBagCombine c_tattooCombine;

	/// <summary>
	/// Selection record with fields Id, Index and Side; it is posted as the payload of the
	/// selection, wear and unwear messages.
	/// </summary>
	private DynamicObject selectedItemParam;

	private int nowPage;

	private int itemSelectPage;

	/// <summary>
	/// Set by the last "Operate" event; it decides whether the equip button sends "Wear" or
	/// "UnWear".
	/// </summary>
	private bool wear;

	/// <summary>
	/// Horizontal spacing between grid columns, used for x.
	/// </summary>
	private float V_length = 0.6f;

	/// <summary>
	/// Vertical spacing between grid rows, used for y.
	/// </summary>
	private float H_length = 0.86f;

	/// <summary>
	/// Slots per page (4 columns by 3 rows); TattooAllInit uses the same value 12 as a literal.
	/// </summary>
	private int perPageHasNum = 12;

	/// <summary>
	/// Vertical offset between pages; also passed to the page drag control.
	/// </summary>
	private float page_length = 2.833629f;

	/// <summary>
	/// Every created C_TattooBagItem slot, in grid order, across all pages.
	/// </summary>
	private ArrayList AllTattoo;

	/// <summary>
	/// True only when the right highlight is on, the left one is off, sale mode is off and the
	/// selected tattoo still exists.
	/// </summary>
	private bool stateMachineOfTattooItem()
	{
		return (itemSelectedBgShow && !leftItemSelectedBgShow && !saleOfState && selectedItemHasExist) ? true : false;
	}

	public virtual void Start()
	{
		// init must precede AddEventListeners so that handlers never see a null AllTattoo or
		// selectedItemParam.
		init();
		AddEventListeners();
	}

	/// <summary>
	/// Only the combine popup is torn down here, and only if it was created.
	/// </summary>
	public virtual void Destroy()
	{
		if (null != c_tattooCombine)
		{
			c_tattooCombine.Destroy();
		}
	}

	public virtual void AddEventListeners()
	{
		// Each subscribed name matches a handler method of this class.
		Msger.AddObserver(this, "itemSelected");
		Msger.AddObserver(this, "LeftitemSelected");
		Msger.AddObserver(this, "leftUnWeared");
		Msger.AddObserver(this, "itemSelectedFalse");
		Viewer.TransformTattooBtn.AddObserver(this, "on_release");
		Viewer.EquipBtn.AddObserver(this, "on_release");
		NotificationCenter.DefaultCenter().AddObserver(this, "createTattooCombinePop");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxDesInstructAccept");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxChange");
	}

	private void init()
	{
		AllTattoo = new ArrayList();
		selectedItemParam = new DynamicObject();
	}

	public virtual void SetExpPool(int _expPool)
	{
		// Shows _expPool inside a white-coloured label.
		Viewer.TattooInkText.text = ColorFont.getColorText("#ffffff", new StringBuilder("当前可使用").Append(_expPool).Append("符力").ToString());
	}

	public virtual void TattooAllInit(DynamicObject _v)
	{
		// The same Tattoos value is stored in allGoodsInfo and coerced to an Array whenever it is
		// indexed.
		object tattoos = Reflect.field(_v, "Tattoos");
		allGoodsInfo = tattoos;
		object tattooArray = tattoos;
		if (!(tattoos is Array))
		{
			tattooArray = Boo.Lang.Runtime.RuntimeServices.Coerce(tattooArray, typeof(Array));
		}
		tattoosNum = HxArray.getLength((Array)tattooArray);
		// Rounds up to whole pages and gives at least one page: 0 gives 1 page, 24 gives 2 pages,
		// 25 gives 25/12 + 1 = 3 pages.
		int pageNum = ((tattoosNum != 0) ? ((tattoosNum % 12 != 0) ? (tattoosNum / 12 + 1) : (tattoosNum / 12)) : 1);
		tattooBagCreateAllProp(pageNum);
		bool flag = false;
		// Slots below tattoosNum are filled with flag true; the remaining slots of the last page
		// get flag false.
		for (int i = 0; i < AllTattoo.Count; i++)
		{
			if (i < tattoosNum)
			{
				object itemArray = tattoos;
				if (!(tattoos is Array))
				{
					itemArray = Boo.Lang.Runtime.RuntimeServices.Coerce(itemArray, typeof(Array));
				}
				object itemData = HxArray.getChildByIndex((Array)itemArray, i);
				if (!(itemData is DynamicObject))
				{
					itemData = Boo.Lang.Runtime.RuntimeServices.Coerce(itemData, typeof(DynamicObject));
				}
				object itemEmptyUV = Reflect.field(_v, "EmptyUV");
				if (!(itemEmptyUV is DynamicObject))
				{
					itemEmptyUV = Boo.Lang.Runtime.RuntimeServices.Coerce(itemEmptyUV, typeof(DynamicObject));
				}
				HxTattooFrameALLTrun(i, (DynamicObject)itemData, (DynamicObject)itemEmptyUV, flag: true);
				// Looks for the previously selected Id among the SampleIds and refreshes its
				// Index, so the selection follows the tattoo if its position changed.
				if (null != selectedItemParam)
				{
					object lhs = Reflect.field(selectedItemParam, "Id");
					object sampleArray = tattoos;
					if (!(tattoos is Array))
					{
						sampleArray = Boo.Lang.Runtime.RuntimeServices.Coerce(sampleArray, typeof(Array));
					}
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(lhs, Reflect.field(HxArray.getChildByIndex((Array)sampleArray, i), "SampleId")))
					{
						Reflect.setField(selectedItemParam, "Index", i);
						flag = true;
					}
				}
				continue;
			}
			object emptyArray = tattoos;
			if (!(tattoos is Array))
			{
				emptyArray = Boo.Lang.Runtime.RuntimeServices.Coerce(emptyArray, typeof(Array));
			}
			object emptyData = HxArray.getChildByIndex((Array)emptyArray, i);
			if (!(emptyData is DynamicObject))
			{
				emptyData = Boo.Lang.Runtime.RuntimeServices.Coerce(emptyData, typeof(DynamicObject));
			}
			object emptyUV = Reflect.field(_v, "EmptyUV");
			if (!(emptyUV is DynamicObject))
			{
				emptyUV = Boo.Lang.Runtime.RuntimeServices.Coerce(emptyUV, typeof(DynamicObject));
			}
			HxTattooFrameALLTrun(i, (DynamicObject)emptyData, (DynamicObject)emptyUV, flag: false);
		}
		// If the selected tattoo is gone, the highlight is moved to (-20,-20,-20), the position
		// this class uses to hide it.
		selectedItemHasExist = flag;
		if (stateMachineOfTattooItem())
		{
			Msger.PostNotification(this, "sendMessageToGoodsItemItemSelected", selectedItemParam);
		}
		else
		{
			Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Tattoo_frame_cut_Show_Area");
		Viewer.TransformTattooText.text = ColorFont.getColorText("#ffff03", "转化符力");
		Viewer.TransformTattooBgText.text = ColorFont.getColorText("#401003", "转化符力");
	}

	private void on_release(Notification e)
	{
		// e.data is the released button's GameObject, so the sender is found by comparing it with
		// each button.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Viewer.TransformTattooBtn.gameObject, e.data))
		{
			sendMessage(true, "TattooPack", "UITattooFrame", "ChangeExp");
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Viewer.EquipBtn.gameObject, e.data))
		{
			// wear comes from the last "Operate" event: true dresses the selected tattoo and hides
			// the highlight, false keeps the item selected and sends "UnWear".
			if (wear)
			{
				Msger.PostNotification(this, "RightItemSelected", false);
				Msger.PostNotification(this, "RightItemWeared", selectedItemParam);
				Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
				itemSelectedBgShow = false;
				sendMessage(selectedItemParam, "DesInstruct", "UIDesInstruct", "Wear");
			}
			else
			{
				Msger.PostNotification(this, "RightItemSelected", true);
				itemSelectedBgShow = true;
				leftItemSelectedBgShow = false;
				sendMessage(selectedItemParam, "DesInstruct", "UIDesInstruct", "UnWear");
			}
		}
	}

	/// <summary>
	/// Wraps the arguments in a click event record (EventNode, EventFrom, EventThingsName,
	/// EventParam) and posts it globally as "main_on_event".
	/// </summary>
	private void sendMessage(object _param, string _node, string _from, string _thingsName)
	{
		DynamicObject dynamicObject = new DynamicObject();
		Reflect.setField(dynamicObject, "EventType", "click");
		Reflect.setField(dynamicObject, "EventNode", _node);
		Reflect.setField(dynamicObject, "EventFrom", _from);
		Reflect.setField(dynamicObject, "EventThingsName", _thingsName);
		Reflect.setField(dynamicObject, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
	}

	private void createTattooCombinePop(Notification e)
	{
		// The combine popup is built only once; later requests post "CreatePerfabDone" for the
		// existing one instead. Both paths hide the hero.
		if (null == c_tattooCombine)
		{
			c_tattooCombine = new C_TattooBagCombine();
			c_tattooCombine.Build(Msger);
		}
		else
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_tattooBagCombine");
		}
		Msger.PostNotification(this, "heroShowHide", false);
	}

	private void on_HxChange(Notification e)
	{
		object thingsName = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Select"))
		{
			object selectParam = Reflect.field(e.data, "EventParam");
			if (!(selectParam is DynamicObject))
			{
				selectParam = Boo.Lang.Runtime.RuntimeServices.Coerce(selectParam, typeof(DynamicObject));
			}
			HxTattooFrameAcceptSelect((DynamicObject)selectParam);
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Show"))
		{
			HxTattooSelectFrameAll(tattoosNum, 1, flag: true);
			saleOfState = true;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(thingsName, "Hide"))
		{
			saleOfState = false;
			HxTattooSelectFrameAll(tattoosNum, 1, flag: false);
			HxTattooSelectFrameAll(tattoosNum, 2, flag: false);
		}
	}

	private void setSelectedItemParam(string _id, int _index)
	{
		Reflect.setField(selectedItemParam, "Id", _id);
		Reflect.setField(selectedItemParam, "Index", _index);
		// Side is cleared every time Id and Index are set.
		Reflect.setField(selectedItemParam, "Side", null);
	}

	private void HxTattooFrameALLTrun(int num, DynamicObject _v, DynamicObject n_v, bool flag)
	{
		C_TattooBagItem c_TattooBagItem = AllTattoo[num] as C_TattooBagItem;
		c_TattooBagItem.SetTattooItemInfo(_v, n_v, flag);
	}

	private void HxTattooFrameAcceptSelect(DynamicObject _v)
	{
		// Index from the payload picks the slot, which must already exist in AllTattoo; TurnStatus
		// switches its type-2 frame.
		C_TattooBagItem c_TattooBagItem = AllTattoo[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_v, "Index"))] as C_TattooBagItem;
		c_TattooBagItem.SetSelectFrame(2, Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(_v, "TurnStatus")));
		// The transform button label has two texts, one for a non-zero ChangeNum and one for zero.
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(0, Reflect.field(_v, "ChangeNum")))
		{
			Viewer.TransformTattooText.text = ColorFont.getColorText("#ffff03", "确认转换");
			Viewer.TransformTattooBgText.text = ColorFont.getColorText("#401003", "确认转换");
		}
		else
		{
			Viewer.TransformTattooText.text = ColorFont.getColorText("#ffff03", "取消转换");
			Viewer.TransformTattooBgText.text = ColorFont.getColorText("#401003", "取消转换");
		}
	}

	/// <summary>
	/// Applies one frame type and state to slots 0 to _num-1.
	/// </summary>
	private void HxTattooSelectFrameAll(int _num, int _type, bool flag)
	{
		C_TattooBagItem c_TattooBagItem = null;
		for (int i = 0; i < _num; i++)
		{
			c_TattooBagItem = (AllTattoo[i] as C_TattooBagItem);
			c_TattooBagItem.SetSelectFrame(_type, flag);
		}
	}

	private void on_drag_over_page_change(Notification e)
	{
		object data = e.data;
		if (!(data is string))
		{
			data = Boo.Lang.Runtime.RuntimeServices.Coerce(data, typeof(string));
		}
		// int.Parse throws FormatException when the value is not a whole number.
		nowPage = int.Parse((string)data);
	}

	private void LeftitemSelected(Notification e)
	{
		// Left and right highlights are exclusive: a left selection of true turns the right flag
		// off. The highlight is hidden either way.
		leftItemSelectedBgShow = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(e.data);
		itemSelectedBgShow = !leftItemSelectedBgShow;
		Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
	}

	private void itemSelectedFalse(Notification e)
	{
		itemSelectedBgShow = false;
		selectedItemPos = new Vector3(-20f, -20f, -20f);
		// A fresh record drops the old Id, so TattooAllInit no longer finds the earlier selection.
		selectedItemParam = new DynamicObject();
	}

	private void itemSelected(Notification e)
	{
		if (!saleOfState)
		{
			selectedItemPos = (Vector3)e.data;
			itemSelectedBgShow = true;
			// Transform.position returns a copy, so each axis is read, changed and written back; z
			// is raised by 0.4 relative to the item.
			Vector3 highlightPos = Viewer.ItemSelectedBg.position;
			highlightPos.x = selectedItemPos.x;
			Viewer.ItemSelectedBg.position = highlightPos;
			highlightPos = Viewer.ItemSelectedBg.position;
			highlightPos.y = selectedItemPos.y;
			Viewer.ItemSelectedBg.position = highlightPos;
			highlightPos = Viewer.ItemSelectedBg.position;
			highlightPos.z = selectedItemPos.z + 0.4f;
			Viewer.ItemSelectedBg.position = highlightPos;
			Msger.PostNotification(this, "RightItemSelected", true);
		}
	}

	private void leftUnWeared(Notification e)
	{
		object field = Reflect.field(e.data, "Id");
		if (!(field is string))
		{
			field = Boo.Lang.Runtime.RuntimeServices.Coerce(field, typeof(string));
		}
		// Takes Id and Index of the item unworn on the left side as the new selection.
		setSelectedItemParam((string)field, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e.data, "Index")));
	}

	private void itemWeared(Notification e)
	{
		Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
	}

	private void on_HxDesInstructAccept(Notification e)
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator("Operate", Reflect.field(e.data, "EventThingsName")))
		{
			object operateParam = Reflect.field(e.data, "EventParam");
			if (!(operateParam is DynamicObject))
			{
				operateParam = Boo.Lang.Runtime.RuntimeServices.Coerce(operateParam, typeof(DynamicObject));
			}
			DynamicObject operate = (DynamicObject)operateParam;
			object identityParam = Reflect.field(operate, "Identity");
			if (!(identityParam is DynamicObject))
			{
				identityParam = Boo.Lang.Runtime.RuntimeServices.Coerce(identityParam, typeof(DynamicObject));
			}
			DynamicObject identity = (DynamicObject)identityParam;
			object id = Reflect.field(identity, "Id");
			if (!(id is string))
			{
				id = Boo.Lang.Runtime.RuntimeServices.Coerce(id, typeof(string));
			}
			// The operated item becomes the selection before the button state is chosen.
			setSelectedItemParam((string)id, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(identity, "Index")));
			// Wear is checked before UnWear, so a payload with both set is treated as wear. With
			// neither set, the button moves to y = -30, the position this class uses to hide it.
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(operate, "Wear")))
			{
				wear = true;
				Viewer.EquipBtnText.text = ColorFont.getColorText("#ffffff", "装   备");
				Viewer.EquipBtnBgText.text = ColorFont.getColorText("#401003", "装   备");
				Vector3 equipBtnPos = Viewer.EquipBtn.transform.localPosition;
				equipBtnPos.y = 2.846103f;
				Viewer.EquipBtn.transform.localPosition = equipBtnPos;
			}
			else if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(operate, "UnWear")))
			{
				Viewer.EquipBtnText.text = ColorFont.getColorText("#ffffff", "脱   下");
				Viewer.EquipBtnBgText.text = ColorFont.getColorText("#401003", "脱   下");
				wear = false;
				Vector3 equipBtnPos = Viewer.EquipBtn.transform.localPosition;
				equipBtnPos.y = 2.846103f;
				Viewer.EquipBtn.transform.localPosition = equipBtnPos;
			}
			else
			{
				Vector3 equipBtnPos = Viewer.EquipBtn.transform.localPosition;
				equipBtnPos.y = -30f;
				Viewer.EquipBtn.transform.localPosition = equipBtnPos;
			}
			object tips = Reflect.field(operate, "Tips");
			if (!(tips is DynamicObject))
			{
				tips = Boo.Lang.Runtime.RuntimeServices.Coerce(tips, typeof(DynamicObject));
			}
			// Tips supplies Desc, Color and name for the info pane.
			DesInstructTipsInit((DynamicObject)tips);
		}
	}

	private void DesInstructTipsInit(DynamicObject tips_v)
	{
		ColorTextMain itemInfoColorText = Viewer.ItemInfoColorText;
		object desc = Reflect.field(tips_v, "Desc");
		if (!(desc is string))
		{
			desc = Boo.Lang.Runtime.RuntimeServices.Coerce(desc, typeof(string));
		}
		itemInfoColorText.change_text((string)desc);
		// The scroll end is set to the new text height, then the scroll position is reset, so the
		// slip matches the new description.
		Viewer.ItemInfoSlip.set_end_edge_pos_dis(new Vector3(0f, Viewer.ItemInfoColorText.FontTotalHeight, 0f));
		Viewer.ItemInfoSlip.reset_page_pos();
		TextMesh itemInfoTitleText = Viewer.ItemInfoTitleText;
		object color = Reflect.field(tips_v, "Color");
		if (!(color is string))
		{
			color = Boo.Lang.Runtime.RuntimeServices.Coerce(color, typeof(string));
		}
		string vColor = (string)color;
		object tipName = Reflect.field(tips_v, "name");
		if (!(tipName is string))
		{
			tipName = Boo.Lang.Runtime.RuntimeServices.Coerce(tipName, typeof(string));
		}
		// Colour comes from the Tips Color field through the quality-based colour helper.
		itemInfoTitleText.text = ColorFont.getColorTextByQuality(vColor, (string)tipName);
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Tattoo_frame_Item_info_Show_Area");
	}

	public virtual void SetBtnShowHide(bool b)
	{
		// Hides the equip button and clears the item info title and description.
		Vector3 equipBtnPos = Viewer.EquipBtn.transform.localPosition;
		equipBtnPos.y = -30f;
		Viewer.EquipBtn.transform.localPosition = equipBtnPos;
		Viewer.ItemInfoTitleText.text = string.Empty;
		Viewer.ItemInfoColorText.change_text("<s:0.045><c:ffffff>");
	}

	private void Set_page_num(int nowNUm, int allNum)
	{
		// Argument order differs from this method's own: total pages first, then the current page.
		Viewer.PageDrag.init_page_info(allNum, nowNUm, page_length);
	}

	/// <summary>
	/// Always reports page 1 as current.
	/// </summary>
	private void tattooBagCreateAllProp(int _pageNum)
	{
		C_TattooBagItem c_TattooBagItem = null;
		Set_page_num(1, _pageNum);
		// Starts at the current slot count, so repeated calls only add missing slots and never
		// remove any. Example: 3 pages need 36 slots; a later 1-page call adds none.
		for (int i = AllTattoo.Count; i < _pageNum * perPageHasNum; i++)
		{
			Vector3 position = default(Vector3);
			// Example for i = 17: page 1, in-page index 5, column 1 and row 1, so x = start.x +
			// 0.6.
			position.x = Viewer.TattooItemPageStartPosObj.transform.position.x + (float)(i % perPageHasNum % 4) * V_length;
			// For the same i = 17, y = start.y + 2.833629 + 0.86.
			position.y = Viewer.TattooItemPageStartPosObj.transform.position.y + (float)(i / perPageHasNum) * page_length + (float)(i % perPageHasNum / 4) * H_length;
			position.z = Viewer.TattooItemPageStartPosObj.transform.position.z;
			Transform transform = UnityEngine.Object.Instantiate(Viewer.TattooItem, position, Quaternion.identity) as Transform;
			transform.parent = Viewer.TattooBagCutSetParentObj;
			c_TattooBagItem = new C_TattooBagItem();
			c_TattooBagItem.Build(Msger, transform.gameObject, base.transform);
			// Each slot is linked to the page drag object and the shared drag sprite, so dragging
			// a slot works with paging.
			c_TattooBagItem.SetDragBack(Viewer.PageDrag.gameObject);
			c_TattooBagItem.SetBagItemCanDragobj(Viewer.DragObj, Viewer.DragBmpSpriteMeshUV);
			AllTattoo.Add(c_TattooBagItem);
		}
	}
}
