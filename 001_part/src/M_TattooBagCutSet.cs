using System;
using System.Collections;
using System.Text;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class M_TattooBagCutSet : MonoBehaviour
{
	public V_TattooBagCutSet Viewer;

	public NotificationCenter Msger;

	private bool itemSelectedBgShow;

	private bool leftItemSelectedBgShow;

	private bool saleOfState;

	private Vector3 selectedItemPos;

	private object allGoodsInfo;

	private int tattoosNum;

	private bool selectedItemHasExist = true;

	private C_TattooBagCombine c_tattooCombine;

	private DynamicObject selectedItemParam;

	private int nowPage;

	private int itemSelectPage;

	private bool wear;

	private float V_length = 0.6f;

	private float H_length = 0.86f;

	private int perPageHasNum = 12;

	private float page_length = 2.833629f;

	private ArrayList AllTattoo;

	/// <summary>
	/// The highlight may only be restored when a bag item is selected, no left-side item is
	/// selected, conversion mode is off, and the selected item still exists after the latest
	/// refresh.
	/// </summary>
	private bool stateMachineOfTattooItem()
	{
		return (itemSelectedBgShow && !leftItemSelectedBgShow && !saleOfState && selectedItemHasExist) ? true : false;
	}

	public virtual void Start()
	{
		M_TattooBagCutSet m_TattooBagCutSet = this;
		m_TattooBagCutSet.init();
		AddEventListeners();
	}

	/// <summary>
	/// Only c_tattooCombine is released here. The bag item objects in AllTattoo are not.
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
		Viewer.TattooInkText.text = ColorFont.getColorText("#ffffff", new StringBuilder("当前可使用").Append(_expPool).Append("符力").ToString());
	}

	public virtual void TattooAllInit(DynamicObject _v)
	{
		M_TattooBagCutSet m_TattooBagCutSet = this;
		object field = Reflect.field(_v, "Tattoos");
		allGoodsInfo = field;
		M_TattooBagCutSet m_TattooBagCutSet2 = this;
		object tattooArray = field;
		if (!(field is Array))
		{
			tattooArray = Boo.Lang.Runtime.RuntimeServices.Coerce(tattooArray, typeof(Array));
		}
		m_TattooBagCutSet2.tattoosNum = HxArray.getLength((Array)tattooArray);
		// Page count is the ceiling of tattoosNum / 12, with at least one page even when the bag
		// is empty; for example 25 items give 3 pages and 0 items give 1 page. The literal 12 has
		// to stay equal to perPageHasNum, or the grid built below will not match the page count.
		int pageNum = ((tattoosNum != 0) ? ((tattoosNum % 12 != 0) ? (tattoosNum / 12 + 1) : (tattoosNum / 12)) : 1);
		m_TattooBagCutSet.tattooBagCreateAllProp(pageNum);
		bool flag = false;
		// This loop covers every slot that was built, not just the filled ones. Slots past
		// tattoosNum still read index i from the array and are drawn with flag false as empty
		// cells.
		for (int i = 0; i < AllTattoo.Count; i++)
		{
			if (i < tattoosNum)
			{
				M_TattooBagCutSet m_TattooBagCutSet3 = this;
				object itemArray = field;
				if (!(field is Array))
				{
					itemArray = Boo.Lang.Runtime.RuntimeServices.Coerce(itemArray, typeof(Array));
				}
				object childByIndex = HxArray.getChildByIndex((Array)itemArray, i);
				if (!(childByIndex is DynamicObject))
				{
					childByIndex = Boo.Lang.Runtime.RuntimeServices.Coerce(childByIndex, typeof(DynamicObject));
				}
				object obj = Reflect.field(_v, "EmptyUV");
				if (!(obj is DynamicObject))
				{
					obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(DynamicObject));
				}
				m_TattooBagCutSet3.HxTattooFrameALLTrun(i, (DynamicObject)childByIndex, (DynamicObject)obj, flag: true);
				// This looks for the previously selected Id among the new items. If it is found,
				// its Index is brought up to date; if not, flag stays false and the selection is
				// treated as gone.
				if (null != selectedItemParam)
				{
					object lhs = Reflect.field(selectedItemParam, "Id");
					object sampleArray = field;
					if (!(field is Array))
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
			M_TattooBagCutSet m_TattooBagCutSet4 = this;
			object emptyArray = field;
			if (!(field is Array))
			{
				emptyArray = Boo.Lang.Runtime.RuntimeServices.Coerce(emptyArray, typeof(Array));
			}
			object childByIndex2 = HxArray.getChildByIndex((Array)emptyArray, i);
			if (!(childByIndex2 is DynamicObject))
			{
				childByIndex2 = Boo.Lang.Runtime.RuntimeServices.Coerce(childByIndex2, typeof(DynamicObject));
			}
			object obj2 = Reflect.field(_v, "EmptyUV");
			if (!(obj2 is DynamicObject))
			{
				obj2 = Boo.Lang.Runtime.RuntimeServices.Coerce(obj2, typeof(DynamicObject));
			}
			m_TattooBagCutSet4.HxTattooFrameALLTrun(i, (DynamicObject)childByIndex2, (DynamicObject)obj2, flag: false);
		}
		// This must be set before the state check below. Otherwise a selection whose item has
		// disappeared would be highlighted again.
		selectedItemHasExist = flag;
		if (m_TattooBagCutSet.stateMachineOfTattooItem())
		{
			Msger.PostNotification(this, "sendMessageToGoodsItemItemSelected", selectedItemParam);
		}
		else
		{
			// Parking the highlight at -20 on every axis moves it off screen, which is how this
			// class hides it everywhere.
			Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Tattoo_frame_cut_Show_Area");
		Viewer.TransformTattooText.text = ColorFont.getColorText("#ffff03", "转化符力");
		Viewer.TransformTattooBgText.text = ColorFont.getColorText("#401003", "转化符力");
	}

	private void on_release(Notification e)
	{
		M_TattooBagCutSet m_TattooBagCutSet = this;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Viewer.TransformTattooBtn.gameObject, e.data))
		{
			m_TattooBagCutSet.sendMessage(true, "TattooPack", "UITattooFrame", "ChangeExp");
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Viewer.EquipBtn.gameObject, e.data))
		{
			// wear reflects the last Operate reply from on_HxDesInstructAccept. The button wears
			// when it is true and removes otherwise.
			if (wear)
			{
				Msger.PostNotification(this, "RightItemSelected", false);
				Msger.PostNotification(this, "RightItemWeared", selectedItemParam);
				Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
				itemSelectedBgShow = false;
				m_TattooBagCutSet.sendMessage(selectedItemParam, "DesInstruct", "UIDesInstruct", "Wear");
			}
			else
			{
				// Removing keeps the bag selection active and drops any left-side selection, so
				// stateMachineOfTattooItem can bring the highlight back on the next refresh.
				Msger.PostNotification(this, "RightItemSelected", true);
				itemSelectedBgShow = true;
				leftItemSelectedBgShow = false;
				m_TattooBagCutSet.sendMessage(selectedItemParam, "DesInstruct", "UIDesInstruct", "UnWear");
			}
		}
	}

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
		// The combine popup is built once and reused. Later requests only report that the prefab
		// is ready.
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
		M_TattooBagCutSet m_TattooBagCutSet = this;
		object field = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(field, "Select"))
		{
			M_TattooBagCutSet m_TattooBagCutSet2 = this;
			object field2 = Reflect.field(e.data, "EventParam");
			if (!(field2 is DynamicObject))
			{
				field2 = Boo.Lang.Runtime.RuntimeServices.Coerce(field2, typeof(DynamicObject));
			}
			m_TattooBagCutSet2.HxTattooFrameAcceptSelect((DynamicObject)field2);
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(field, "Show"))
		{
			// Showing conversion mode turns on type-1 frames for every filled slot. saleOfState
			// then blocks itemSelected from moving the highlight until Hide arrives.
			m_TattooBagCutSet.HxTattooSelectFrameAll(tattoosNum, 1, flag: true);
			saleOfState = true;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(field, "Hide"))
		{
			saleOfState = false;
			// Hide clears both frame types, including the type-2 marks set one at a time by
			// HxTattooFrameAcceptSelect.
			m_TattooBagCutSet.HxTattooSelectFrameAll(tattoosNum, 1, flag: false);
			m_TattooBagCutSet.HxTattooSelectFrameAll(tattoosNum, 2, flag: false);
		}
	}

	private void setSelectedItemParam(string _id, int _index)
	{
		Reflect.setField(selectedItemParam, "Id", _id);
		Reflect.setField(selectedItemParam, "Index", _index);
		// Side is cleared on every new selection, so no earlier value carries over.
		Reflect.setField(selectedItemParam, "Side", null);
	}

	private void HxTattooFrameALLTrun(int num, DynamicObject _v, DynamicObject n_v, bool flag)
	{
		C_TattooBagItem c_TattooBagItem = AllTattoo[num] as C_TattooBagItem;
		c_TattooBagItem.SetTattooItemInfo(_v, n_v, flag);
	}

	private void HxTattooFrameAcceptSelect(DynamicObject _v)
	{
		// Index comes from the event and is used directly to index AllTattoo. It has to be within
		// the slots already built.
		C_TattooBagItem c_TattooBagItem = AllTattoo[Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(_v, "Index"))] as C_TattooBagItem;
		c_TattooBagItem.SetSelectFrame(2, Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(_v, "TurnStatus")));
		// A ChangeNum other than 0 means something is marked, so the button offers to confirm. At
		// 0 it offers to cancel.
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
		M_TattooBagCutSet m_TattooBagCutSet = this;
		object data = e.data;
		if (!(data is string))
		{
			data = Boo.Lang.Runtime.RuntimeServices.Coerce(data, typeof(string));
		}
		// Throws if the data is not an integer string. The value is stored in nowPage, which
		// nothing shown here reads.
		m_TattooBagCutSet.nowPage = int.Parse((string)data);
	}

	private void LeftitemSelected(Notification e)
	{
		leftItemSelectedBgShow = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(e.data);
		// The left and right highlights are mutually exclusive. Selecting on the left always
		// clears the bag highlight flag.
		itemSelectedBgShow = !leftItemSelectedBgShow;
		Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
	}

	private void itemSelectedFalse(Notification e)
	{
		itemSelectedBgShow = false;
		selectedItemPos = new Vector3(-20f, -20f, -20f);
		// The object is replaced rather than cleared, so the next TattooAllInit finds no Id and
		// flag stays false.
		selectedItemParam = new DynamicObject();
	}

	private void itemSelected(Notification e)
	{
		if (!saleOfState)
		{
			selectedItemPos = (Vector3)e.data;
			itemSelectedBgShow = true;
			float x = selectedItemPos.x;
			Vector3 position = Viewer.ItemSelectedBg.position;
			float x2 = (position.x = x);
			Vector3 vector3 = (Viewer.ItemSelectedBg.position = position);
			float y = selectedItemPos.y;
			Vector3 position2 = Viewer.ItemSelectedBg.position;
			float y2 = (position2.y = y);
			Vector3 vector3_ = (Viewer.ItemSelectedBg.position = position2);
			// The highlight is placed 0.4 further along z than the item so that the two do not
			// share the same depth.
			float z = selectedItemPos.z + 0.4f;
			Vector3 position3 = Viewer.ItemSelectedBg.position;
			float z2 = (position3.z = z);
			Vector3 vector3__ = (Viewer.ItemSelectedBg.position = position3);
			Msger.PostNotification(this, "RightItemSelected", true);
		}
	}

	private void leftUnWeared(Notification e)
	{
		M_TattooBagCutSet m_TattooBagCutSet = this;
		object field = Reflect.field(e.data, "Id");
		if (!(field is string))
		{
			field = Boo.Lang.Runtime.RuntimeServices.Coerce(field, typeof(string));
		}
		m_TattooBagCutSet.setSelectedItemParam((string)field, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e.data, "Index")));
	}

	private void itemWeared(Notification e)
	{
		Viewer.ItemSelectedBg.position = new Vector3(-20f, -20f, -20f);
	}

	private void on_HxDesInstructAccept(Notification e)
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator("Operate", Reflect.field(e.data, "EventThingsName")))
		{
			object field = Reflect.field(e.data, "EventParam");
			if (!(field is DynamicObject))
			{
				field = Boo.Lang.Runtime.RuntimeServices.Coerce(field, typeof(DynamicObject));
			}
			DynamicObject dynamicObject = (DynamicObject)field;
			object field2 = Reflect.field(dynamicObject, "Identity");
			if (!(field2 is DynamicObject))
			{
				field2 = Boo.Lang.Runtime.RuntimeServices.Coerce(field2, typeof(DynamicObject));
			}
			DynamicObject dynamicObject2 = (DynamicObject)field2;
			M_TattooBagCutSet m_TattooBagCutSet = this;
			object field3 = Reflect.field(dynamicObject2, "Id");
			if (!(field3 is string))
			{
				field3 = Boo.Lang.Runtime.RuntimeServices.Coerce(field3, typeof(string));
			}
			m_TattooBagCutSet.setSelectedItemParam((string)field3, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(dynamicObject2, "Index")));
			if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(dynamicObject, "Wear")))
			{
				wear = true;
				Viewer.EquipBtnText.text = ColorFont.getColorText("#ffffff", "装   备");
				Viewer.EquipBtnBgText.text = ColorFont.getColorText("#401003", "装   备");
				// Both the wear and remove states put the button at the same visible height. The
				// -30 in the last branch, as in SetBtnShowHide, moves it out of view.
				float y = 2.846103f;
				Vector3 localPosition = Viewer.EquipBtn.transform.localPosition;
				float y2 = (localPosition.y = y);
				Vector3 vector3 = (Viewer.EquipBtn.transform.localPosition = localPosition);
			}
			else if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(dynamicObject, "UnWear")))
			{
				Viewer.EquipBtnText.text = ColorFont.getColorText("#ffffff", "脱   下");
				Viewer.EquipBtnBgText.text = ColorFont.getColorText("#401003", "脱   下");
				wear = false;
				float y3 = 2.846103f;
				Vector3 localPosition2 = Viewer.EquipBtn.transform.localPosition;
				float y4 = (localPosition2.y = y3);
				Vector3 vector3_ = (Viewer.EquipBtn.transform.localPosition = localPosition2);
			}
			else
			{
				float y5 = -30f;
				Vector3 localPosition3 = Viewer.EquipBtn.transform.localPosition;
				float y6 = (localPosition3.y = y5);
				Vector3 vector3__ = (Viewer.EquipBtn.transform.localPosition = localPosition3);
			}
			M_TattooBagCutSet m_TattooBagCutSet2 = this;
			object field4 = Reflect.field(dynamicObject, "Tips");
			if (!(field4 is DynamicObject))
			{
				field4 = Boo.Lang.Runtime.RuntimeServices.Coerce(field4, typeof(DynamicObject));
			}
			m_TattooBagCutSet2.DesInstructTipsInit((DynamicObject)field4);
		}
	}

	private void DesInstructTipsInit(DynamicObject tips_v)
	{
		ColorTextMain itemInfoColorText = Viewer.ItemInfoColorText;
		object field = Reflect.field(tips_v, "Desc");
		if (!(field is string))
		{
			field = Boo.Lang.Runtime.RuntimeServices.Coerce(field, typeof(string));
		}
		itemInfoColorText.change_text((string)field);
		// The scroll extent is set from the height of the new description before resetting, so the
		// text length decides how far the slip can scroll.
		Viewer.ItemInfoSlip.set_end_edge_pos_dis(new Vector3(0f, Viewer.ItemInfoColorText.FontTotalHeight, 0f));
		Viewer.ItemInfoSlip.reset_page_pos();
		TextMesh itemInfoTitleText = Viewer.ItemInfoTitleText;
		object field2 = Reflect.field(tips_v, "Color");
		if (!(field2 is string))
		{
			field2 = Boo.Lang.Runtime.RuntimeServices.Coerce(field2, typeof(string));
		}
		string vColor = (string)field2;
		object field3 = Reflect.field(tips_v, "name");
		if (!(field3 is string))
		{
			field3 = Boo.Lang.Runtime.RuntimeServices.Coerce(field3, typeof(string));
		}
		itemInfoTitleText.text = ColorFont.getColorTextByQuality(vColor, (string)field3);
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Tattoo_frame_Item_info_Show_Area");
	}

	public virtual void SetBtnShowHide(bool b)
	{
		float y = -30f;
		Vector3 localPosition = Viewer.EquipBtn.transform.localPosition;
		float y2 = (localPosition.y = y);
		Vector3 vector3 = (Viewer.EquipBtn.transform.localPosition = localPosition);
		Viewer.ItemInfoTitleText.text = string.Empty;
		// The string holds only formatting tags, which leaves the description area with no visible
		// text.
		Viewer.ItemInfoColorText.change_text("<s:0.045><c:ffffff>");
	}

	private void Set_page_num(int nowNUm, int allNum)
	{
		Viewer.PageDrag.init_page_info(allNum, nowNUm, page_length);
	}

	private void tattooBagCreateAllProp(int _pageNum)
	{
		M_TattooBagCutSet m_TattooBagCutSet = this;
		C_TattooBagItem c_TattooBagItem = null;
		m_TattooBagCutSet.Set_page_num(1, _pageNum);
		// Items are only ever added, starting from the current count, so calling this again with
		// the same or a smaller page count creates nothing. The list grows to exactly _pageNum *
		// perPageHasNum slots and never shrinks.
		for (int i = AllTattoo.Count; i < _pageNum * perPageHasNum; i++)
		{
			Vector3 position = default(Vector3);
			// The column is the slot within the page modulo 4, so each page is 4 columns by 3
			// rows. For example slot 17 is index 5 on page 1, column 1 and row 1.
			position.x = Viewer.TattooItemPageStartPosObj.transform.position.x + (float)(i % perPageHasNum % 4) * V_length;
			// Each page sits page_length further along y, and this same value is handed to
			// PageDrag so that dragging by one page lines up with one block of 12 slots.
			position.y = Viewer.TattooItemPageStartPosObj.transform.position.y + (float)(i / perPageHasNum) * page_length + (float)(i % perPageHasNum / 4) * H_length;
			position.z = Viewer.TattooItemPageStartPosObj.transform.position.z;
			Transform transform = UnityEngine.Object.Instantiate(Viewer.TattooItem, position, Quaternion.identity) as Transform;
			transform.parent = Viewer.TattooBagCutSetParentObj;
			c_TattooBagItem = new C_TattooBagItem();
			c_TattooBagItem.Build(Msger, transform.gameObject, base.transform);
			c_TattooBagItem.SetDragBack(Viewer.PageDrag.gameObject);
			c_TattooBagItem.SetBagItemCanDragobj(Viewer.DragObj, Viewer.DragBmpSpriteMeshUV);
			AllTattoo.Add(c_TattooBagItem);
		}
	}
}
