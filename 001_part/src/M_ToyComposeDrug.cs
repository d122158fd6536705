/*
 * Drives a paged grid of fragment slots where the player either sells selected fragments or
 * combines them into a chosen type of drug. SetAllData loads the fragment array and combine
 * settings; page-drag notifications then redraw the slots through setPageCut and setAllPageCut.
 * The yellow and green buttons move between idle, sell-selection and compose-selection modes.
 * While a selection mode is on, slot toggles add data indexes to itemIndexList or remove them.
 * Requests go out through uiEvent. Server replies come back through SellResult or
 * ComposeDrugResult, which replace the data array and redraw the grid.
 */
using System;
using UnityEngine;

[Serializable]
public class M_ToyComposeDrug : MonoBehaviour
{
	public V_ToyComposeDrug Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Holds 3 * pageNum slot objects, indexed by slot position: the previous, current and next
	/// page, in that order.
	/// </summary>
	public UnityScript.Lang.Array ItemList;
	/// <summary>
	/// Data indexes of the fragments selected in sell or compose mode, added and removed by the
	/// pushSellIndex and popSellIndex notifications.
	/// </summary>
	private UnityScript.Lang.Array itemIndexList;
	private bool isSellState = false;
	private bool isComposeState = false;
	private object data;
	private int currentTypeIndex = 0;
	private int srcCount;
	private string srcSampleId;
	private float perMoney;
	private int percentage;
	/// <summary>
	/// Slots per page; page counts and slot offsets are all multiples of this.
	/// </summary>
	private int pageNum = 21;
	private int totalPage;
	private int itemNum;
	private int nowPage = 1;
	/// <summary>
	/// Sprite coordinates for ItemIcon, picked by currentTypeIndex in setComposeData, so the type
	/// index must stay below six.
	/// </summary>
	private Vector2[] itemMapVO;
	public M_ToyComposeDrug()
	{
		itemMapVO = new Vector2[]{new Vector2(649f, 82f), new Vector2(325f, 82f), new Vector2(1378f, 82f), new Vector2(973f, 1f), new Vector2(1783f, 1f), new Vector2(1f, 82f)};
	}
	
	public virtual void Init()
	{
		ItemList = new UnityScript.Lang.Array();
		itemIndexList = new UnityScript.Lang.Array();
		currentTypeIndex = 0;
		this.addEventListener();
	}
	
	/// <summary>
	/// Totals are rounded up, e.g. 45 entries / 21 per page gives 3 pages, and no entries gives 0
	/// pages.
	/// </summary>
	public virtual void SetAllData(object _data)
	{
		this.data = Reflect.field(Reflect.field(_data, "list"), "user_sp");
		itemNum = HxArray.getLength((Array)data);
		// Writes the per-type counts into the type labels.
		this.setTypeNums(Reflect.field(_data, "can_get_num"));
		object combineObj = Reflect.field(_data, "combineSampleId");
		// combineSampleId supplies the units needed per drug (srcCount), the sample id sent with
		// requests, the cost per drug and the success percentage.
		if (!((combineObj) is haxe.lang.DynamicObject))
		{
			combineObj = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(combineObj, typeof(haxe.lang.DynamicObject))));
		}
		
		haxe.lang.DynamicObject dynamicObject = ((haxe.lang.DynamicObject)(combineObj));
		this.srcCount = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "srcCount"));
		this.srcSampleId = ((string)(Reflect.field(dynamicObject, "srcSampleId")));
		this.perMoney = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(dynamicObject, "money"));
		this.percentage = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "percentage"));
		// A fresh load leaves both selection modes and starts again at page 1.
		isSellState = false;
		isComposeState = false;
		nowPage = 1;
		totalPage = ((int)(Mathf.Ceil(UnityScript.Lang.UnityBuiltins.parseFloat((itemNum).ToString()) / UnityScript.Lang.UnityBuiltins.parseFloat((pageNum).ToString()))));
		Viewer.PageDrag.init_page_info(totalPage, 1, 5.04f);
	}
	
	private void addEventListener()
	{
		Viewer.PageDrag.AddObserver(this, "on_drag_over_page_change");
		Msger.AddObserver(this, "pushSellIndex");
		Msger.AddObserver(this, "popSellIndex");
		Msger.AddObserver(this, "SellResult");
		Msger.AddObserver(this, "ComposeDrugResult");
		// Type buttons share on_release with the other buttons; on_release sends any GameObject it
		// does not recognise to typeBtnClick.
		for (int i = 0; (i) < (((System.Array)(Viewer.TypeNums)).Length); i++)
		{
			Viewer.TypeNums[i].Button.AddObserver(this, "on_release");
		}
		
		Viewer.HashMap["YellowBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["GreenBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["oneKeyComposeBtn"].Button.AddObserver(this, "on_release");
		Viewer.DrugTipsClose.AddObserver(this, "on_release");
		Viewer.DrugTipsConfirm.AddObserver(this, "on_release");
	}
	
	public virtual void cleanItem()
	{
		C_ToyItem item = null;
		for (int i = 0; (i) < (ItemList.length); i++)
		{
			object obj = ItemList[i];
			if (!((obj) is C_ToyItem))
			{
				obj = ((C_ToyItem)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(C_ToyItem))));
			}
			
			item = ((C_ToyItem)(obj));
			item.Destroy();
		}
		
		// Destroys every slot and then starts an empty list.
		ItemList = new UnityScript.Lang.Array();
	}
	
	private void setTypeNums(object _nums)
	{
		// Extra counts are dropped, e.g. 7 values and 6 labels write only the first 6.
		int tempNumsLen = HxArray.getLength((Array)_nums);
		if (tempNumsLen>Viewer.TypeNums.Length)
		{
			tempNumsLen = Viewer.TypeNums.Length;
		}
		
		for (int i = 0; (i) < (tempNumsLen); i++)
		{
			Viewer.TypeNums[i].text.text = (HxArray.getChildByIndex((Array)_nums, i)).ToString();
		}
		
	}
	
	public virtual void on_drag_over_page_change(Notification e)
	{
		// e.data holds the new page number as a string.
		int tempIdx = int.Parse(((string)(Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(string)))));
		if (nowPage != tempIdx)
		{
			nowPage = tempIdx;
			this.setPageCut();
		}
		else
		{
			// Same page: the drag only snaps the list back to its start position.
			this.resetListBackPos();
		}
		
	}
	
	private void setPageCut()
	{
		C_ToyItem item = null;
		int i = 0;
		// First page: no previous page exists, so slots 0..pageNum-1 are blanked with the locked
		// background, and data from index 0 fills the middle and next thirds.
		if (nowPage <= 1)
		{
			this.setAllPageCut(pageNum, 3 * pageNum, 0);
			i = 0;
			while ((i) < (pageNum))
			{
				object obj = ItemList[i];
				if (!((obj) is C_ToyItem))
				{
					obj = ((C_ToyItem)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(C_ToyItem))));
				}
				
				item = ((C_ToyItem)(obj));
				item.SetItemBg(true);
				item.SetEmptyMap();
				if (isSellState || isComposeState)
				{
					item.setSellBg(false, false);
				}
				
				i++;
			}
			
		}
		else if (nowPage == totalPage)
		{
			this.setAllPageCut(0, 2 * pageNum, (nowPage - 2) * pageNum);
			i = 2 * pageNum;
			while ((i) < (3 * pageNum))
			{
				object obj_1 = ItemList[i];
				if (!((obj_1) is C_ToyItem))
				{
					obj_1 = ((C_ToyItem)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj_1, typeof(C_ToyItem))));
				}
				
				item = ((C_ToyItem)(obj_1));
				item.SetItemBg(false);
				item.SetEmptyMap();
				if (isSellState || isComposeState)
				{
					item.setSellBg(false, false);
				}
				
				i++;
			}
			
		}
		else
		{
			// Middle page, e.g. nowPage 3 with 21 per page: slot 0 shows data 21, slot 21 shows
			// data 42 and slot 42 shows data 63.
			this.setAllPageCut(0, 3 * pageNum, (nowPage - 2) * pageNum);
		}
		
		this.resetListBackPos();
	}
	
	private void resetListBackPos()
	{
		// Stops the drag tween keyed by the drag parent's name, then moves the parent back to the
		// drag start point so the current third is centred.
		Viewer.PageDragTween.StopTweenById(Viewer.DragParant.name);
		Viewer.DragParant.position = Viewer.PageDrag.StartPoint.transform.position;
	}
	
	/// <summary>
	/// Fills slots startNum to endNum - 1 in order, one data entry per slot starting at
	/// itemStartNum; slots past itemNum are blanked.
	/// </summary>
	private void setAllPageCut(int startNum, int endNum, int itemStartNum)
	{
		haxe.lang.DynamicObject item = null;
		int dataIndex = 0;
		C_ToyItem tempItem = null;
		haxe.lang.DynamicObject sp = null;
		for (int i = startNum; (i) < (endNum); i++)
		{
			dataIndex = itemStartNum + (i - startNum);
			object obj = ItemList[i];
			if (!((obj) is C_ToyItem))
			{
				obj = ((C_ToyItem)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(C_ToyItem))));
			}
			
			tempItem = ((C_ToyItem)(obj));
			if (dataIndex < itemNum)
			{
				object obj_2 = (HxArray.getChildByIndex((Array)data, dataIndex));
				if (!((obj_2) is haxe.lang.DynamicObject))
				{
					obj_2 = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj_2, typeof(haxe.lang.DynamicObject))));
				}
				
				item = ((haxe.lang.DynamicObject)(obj_2));
				int itemCount = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(item, "count"));
				object obj_3 = Reflect.field(item, "spInfo");
				if (!((obj_3) is haxe.lang.DynamicObject))
				{
					obj_3 = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj_3, typeof(haxe.lang.DynamicObject))));
				}
				
				sp = ((haxe.lang.DynamicObject)(obj_3));
				// spInfo.num is compared with the owned count, so the compose mark shows once
				// count >= num.
				int spMaxCount = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(sp, "num"));
				C_ToyItem targetItem = tempItem;
				// headPoint is a JSON string, parsed here into the icon point handed to the slot.
				object obj_6 = Reflect.field(sp, "headPoint");
				if (!((obj_6) is string))
				{
					obj_6 = ((string)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj_6, typeof(string))));
				}
				
				targetItem.SetItemData(((object)(haxe.Json.parse(((string)(obj_6))))), (itemCount).ToString(), dataIndex, itemCount >= spMaxCount);
				if (isSellState || isComposeState)
				{
					// Reapplies the selected mark from itemIndexList, so a selection survives
					// paging.
					if (this.findIndex(dataIndex) != -1)
					{
						tempItem.setSellBg(true, true);
					}
					else
					{
						tempItem.setSellBg(true, false);
					}
					
				}
				else
				{
					tempItem.setSellBg(false, false);
				}
				
			}
			else
			{
				tempItem.SetItemBg(false);
				tempItem.SetEmptyMap();
				if (isSellState || isComposeState)
				{
					tempItem.setSellBg(false, false);
				}
				
			}
			
		}
		
	}
	
	public virtual void SellResult(Notification e)
	{
		// e.data is the new fragment array and replaces the old one entirely.
		data = e.data;
		itemNum = HxArray.getLength((Array)data);
		totalPage = ((int)(Mathf.Ceil(UnityScript.Lang.UnityBuiltins.parseFloat((itemNum).ToString()) / UnityScript.Lang.UnityBuiltins.parseFloat((pageNum).ToString()))));
		// Keeps the current page in range when the list shrinks, e.g. from 3 pages to 2.
		if (nowPage > totalPage)
		{
			nowPage = totalPage;
		}
		
		Viewer.PageDrag.init_page_info(totalPage, nowPage, 7.03f);
		this.setPageCut();
		// getMaxComposeNum refills itemIndexList with every index, so the list is cleared
		// afterwards rather than before.
		Viewer.TypeNums[currentTypeIndex].text.text = (this.getMaxComposeNum()).ToString();
		itemIndexList = new UnityScript.Lang.Array();
	}
	
	public virtual void ComposeDrugResult(Notification e)
	{
		this.SellResult(e);
		// SellResult does not clear compose mode, so it is turned off here along with the tips
		// panel and the click layer.
		isComposeState = false;
		this.hideSelect();
		Viewer.DrugTips.SetActive(false);
		ClickLayer.NowClickLayer = 1;
		itemIndexList = new UnityScript.Lang.Array();
	}
	
	private void setSellActive(bool _active)
	{
		C_ToyItem item = null;
		int dataStartIndex = 0;
		int itemStartIndex = 0;
		// On page 1 the current page sits in the middle third, so the loop starts at slot pageNum
		// with data index 0.
		if (nowPage == 1)
		{
			dataStartIndex = 0;
			itemStartIndex = pageNum;
		}
		else
		{
			// On later pages slot 0 maps to the previous page, e.g. nowPage 3 maps slot 30 to data
			// 21 + 30 = 51.
			dataStartIndex = (nowPage - 2) * pageNum;
			itemStartIndex = (nowPage == 1) ? (pageNum) : (0);
		}
		
		for (int i = itemStartIndex; (i) < (3 * pageNum); i++)
		{
			object obj = ItemList[i];
			if (!((obj) is C_ToyItem))
			{
				obj = ((C_ToyItem)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(C_ToyItem))));
			}
			
			item = ((C_ToyItem)(obj));
			// Slots past the last entry get no sell background, even when the mode is being
			// switched on.
			if ((i + dataStartIndex - itemStartIndex) < itemNum)
			{
				item.setSellBg(_active, false);
			}
			else
			{
				item.setSellBg(false, false);
			}
			
		}
		
	}
	
	public virtual void pushSellIndex(Notification e)
	{
		// Index added as posted; no duplicate check is made.
		itemIndexList.push(e.data);
	}
	
	private int findIndex(object _index)
	{
		for (int i = 0; (i) < (itemIndexList.length); i++)
		{
			// Linear search using runtime equality, returning the first matching position, or -1
			// if the index is absent.
			if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(itemIndexList[i], _index))
			{
				return i;
			}
			
		}
		
		return -1;
	}
	
	public virtual void popSellIndex(Notification e)
	{
		int idx = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(e.data);
		int tempIndex = this.findIndex(idx);
		if (tempIndex != -1)
		{
			// Removes only the first matching entry.
			itemIndexList.splice(tempIndex, 1);
		}
		
	}
	
	public virtual void SetDrugData()
	{
		// Uses the page-1 layout: data from index 0 fills the middle and next thirds.
		this.setAllPageCut(pageNum, 3 * pageNum, 0);
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "CallHero_Show_Area");
	}
	
	private void uiEvent(string _eventName, object _param)
	{
		// Wraps a click as a Toy/UIToy event and posts it asynchronously as main_on_event through
		// a coroutine.
		haxe.lang.DynamicObject uiEvent = new haxe.lang.DynamicObject();
		Reflect.setField(uiEvent, "EventType", "click");
		Reflect.setField(uiEvent, "EventNode", "Toy");
		Reflect.setField(uiEvent, "EventFrom", "UIToy");
		Reflect.setField(uiEvent, "EventThingsName", _eventName);
		Reflect.setField(uiEvent, "EventParam", _param);
		StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", uiEvent));
	}
	
	private void hideSelect()
	{
		// Clears every sell background and restores the idle button layout; the mode flags are
		// left to the caller.
		this.setSellActive(false);
		Viewer.HashMap["oneKeyComposeBtn"].GameObj.SetActive(true);
		Viewer.HashMap["YellowBtn"].text.text = "炼 丹";
		Viewer.HashMap["GreenBtn"].text.text = "碎片出售";
	}
	
	private void showSelect(string _yellowBtnText)
	{
		// Each new selection mode starts empty.
		itemIndexList = new UnityScript.Lang.Array();
		this.setSellActive(true);
		Viewer.HashMap["oneKeyComposeBtn"].GameObj.SetActive(false);
		Viewer.HashMap["YellowBtn"].text.text = _yellowBtnText;
		Viewer.HashMap["GreenBtn"].text.text = "取 消";
	}
	
	private void typeBtnClick(GameObject _gameobj)
	{
		for (int i = 0; (i) < (((System.Array)(Viewer.TypeNums)).Length); i++)
		{
			if (_gameobj == Viewer.TypeNums[i].Button.transform.gameObject)
			{
				// Clicking the current type again does nothing.
				if (currentTypeIndex == i)
				{
					return;
				}
				
				itemIndexList = new UnityScript.Lang.Array();
				this.hideSelect();
				currentTypeIndex = i;
				// Moves the selection marker onto the clicked button with a fixed offset.
				Viewer.TypeSelect.position = Viewer.TypeNums[i].Button.transform.position + new Vector3(-0.06465511f, -0.03219152f, 0.1f);
				this.uiEvent("AlchemySwitch", i);
				break;
			}
			
		}
		
	}
	
	/// <summary>
	/// Adds up every entry's count and divides by srcCount using integer division, e.g. counts 7
	/// and 5 with srcCount 4 give 3. The loop also fills itemIndexList with every index, so a later
	/// confirm sends all ids.
	/// </summary>
	private int getMaxComposeNum()
	{
		haxe.lang.DynamicObject item = null;
		int curCountSum = 0;
		int countSum = 0;
		itemIndexList = new UnityScript.Lang.Array();
		for (int i = 0; (i) < (itemNum); i++)
		{
			object obj = (HxArray.getChildByIndex((Array)data, i));
			if (!((obj) is haxe.lang.DynamicObject))
			{
				obj = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(haxe.lang.DynamicObject))));
			}
			
			item = ((haxe.lang.DynamicObject)(obj));
			curCountSum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(item, "count"));
			countSum += curCountSum;
			itemIndexList.push(i);
		}
		
		curCountSum = countSum / srcCount;
		return curCountSum;
	}
	
	private void setComposeData(int _maxNum, string _tips)
	{
		// The tip shows the count, the cost (_maxNum * perMoney, e.g. 3 * 50 = 150), the quantity
		// read back by the confirm branch, and the success rate.
		Viewer.DrugTipsMaxNumText.text = _tips + ColorFont.getColorTextByQualityNum(currentTypeIndex + 1, HxConstant.getStoneName(currentTypeIndex + 1)) + _maxNum + "个";
		Viewer.DrugTipsMoneyText.text = ((_maxNum * perMoney)).ToString();
		Viewer.DrugTipsNumsText.text = _maxNum.ToString();
		Viewer.DrugTipsProbText.text = percentage + "%";
		Viewer.ItemIcon.SpriteX = itemMapVO[currentTypeIndex].x;
		Viewer.ItemIcon.SpriteY = itemMapVO[currentTypeIndex].y;
		Viewer.ItemIcon.set_mesh_uv();
		Viewer.DrugTips.SetActive(true);
		// Raises the click layer while the tips panel is open; closing it sets the layer back to
		// 1.
		ClickLayer.NowClickLayer = 2;
	}
	
	private void yellowBtnclick()
	{
		haxe.lang.DynamicObject item = null;
		// Compose mode with a selection: sums the selected counts and opens the tips panel, e.g.
		// counts 6 and 3 with srcCount 4 give 2.
		if (isComposeState)
		{
			if (itemIndexList.length == 0)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>请先选择合成霸气丹所需的伙伴碎片");
			}
			else
			{
				int curCountSum = 0;
				int countSum = 0;
				for (int i = 0; (i) < (itemIndexList.length); i++)
				{
					object obj = (HxArray.getChildByIndex((Array)data, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(itemIndexList[i])));
					if (!((obj) is haxe.lang.DynamicObject))
					{
						obj = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(haxe.lang.DynamicObject))));
					}
					
					item = ((haxe.lang.DynamicObject)(obj));
					curCountSum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(item, "count"));
					countSum += curCountSum;
				}
				
				curCountSum = countSum / srcCount;
				this.setComposeData(curCountSum, "当前可合成");
			}
			
		}
		else if (isSellState)
		{
			if (itemIndexList.length == 0)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>请先选择要出售的伙伴碎片");
			}
			else
			{
				// Builds quoted JSON-style arrays, e.g. counts 3 and 5 become ["3","5"]; the last
				// comma is trimmed before the closing bracket.
				string tempNums = "[";
				string tempIds = "[";
				for (int i = 0; (i) < (itemIndexList.length); i++)
				{
					object obj_1 = (HxArray.getChildByIndex((Array)data, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(itemIndexList[i])));
					if (!((obj_1) is haxe.lang.DynamicObject))
					{
						obj_1 = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj_1, typeof(haxe.lang.DynamicObject))));
					}
					
					item = ((haxe.lang.DynamicObject)(obj_1));
					tempNums = tempNums + "\"" + (Reflect.field(item, "count")) + "\",";
					tempIds = tempIds + "\"" + (Reflect.field(item, "sp_id")) + "\",";
				}
				
				tempNums = tempNums.Substring(0, tempNums.Length - 1);
				tempIds = tempIds.Substring(0, tempIds.Length - 1);
				tempNums = tempNums + "]";
				tempIds = tempIds + "]";
				item = new haxe.lang.DynamicObject();
				Reflect.setField(item, "Nums", tempNums);
				Reflect.setField(item, "Ids", tempIds);
				Reflect.setField(item, "Type", srcSampleId);
				this.uiEvent("SellSp", item);
				this.hideSelect();
				// Sell mode ends once the request is sent; the reply arrives later through
				// SellResult.
				isSellState = !isSellState;
			}
			
		}
		else
		{
			// From idle, the yellow button enters compose-selection mode.
			this.showSelect("确认合成");
			isComposeState = true;
		}
		
	}
	
	public virtual void on_release(Notification e)
	{
		object obj = e.data;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obj, Viewer.HashMap["YellowBtn"].GameObj))
		{
			this.yellowBtnclick();
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obj, Viewer.HashMap["GreenBtn"].GameObj))
		{
			// The green button cancels whichever mode is active, or enters sell mode from idle.
			if (isComposeState)
			{
				this.hideSelect();
				isComposeState = false;
			}
			else if (isSellState)
			{
				this.hideSelect();
				isSellState = !isSellState;
			}
			else
			{
				this.showSelect("确认出售");
				isSellState = !isSellState;
			}
			
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obj, Viewer.HashMap["oneKeyComposeBtn"].GameObj))
		{
			// One-key compose counts all fragments and leaves itemIndexList holding every index
			// for the confirm step.
			if (itemNum > 0)
			{
				this.setComposeData(this.getMaxComposeNum(), "一键合成");
			}
			else
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>当前没有伙伴碎片可合成");
			}
			
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obj, Viewer.DrugTipsClose.transform.gameObject))
		{
			Viewer.DrugTips.SetActive(false);
			ClickLayer.NowClickLayer = 1;
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(obj, Viewer.DrugTipsConfirm.transform.gameObject))
		{
			haxe.lang.DynamicObject item = null;
			// The quantity is read back from the text that setComposeData wrote.
			int tempMaxComposeNum = UnityScript.Lang.UnityBuiltins.parseInt(Viewer.DrugTipsNumsText.text);
			string tempNums = "[";
			// Sends the sp_id of each selected entry, or of every entry after a one-key compose.
			for (int i = 0; (i) < (itemIndexList.length); i++)
			{
				object obj_1 = (HxArray.getChildByIndex((Array)data, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(itemIndexList[i])));
				if (!((obj_1) is haxe.lang.DynamicObject))
				{
					obj_1 = ((haxe.lang.DynamicObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(obj_1, typeof(haxe.lang.DynamicObject))));
				}
				
				item = ((haxe.lang.DynamicObject)(obj_1));
				tempNums = tempNums + "\"" + (Reflect.field(item, "sp_id")) + "\",";
			}
			
			tempNums = tempNums.Substring(0, tempNums.Length - 1);
			tempNums = tempNums + "]";
			item = new haxe.lang.DynamicObject();
			Reflect.setField(item, "Type", srcSampleId);
			Reflect.setField(item, "Nums", tempMaxComposeNum);
			Reflect.setField(item, "Ids", tempNums);
			this.uiEvent("ComposeDrugs", item);
		}
		else
		{
			this.typeBtnClick(((GameObject)(Boo.Lang.Runtime.RuntimeServices.Coerce(e.data, typeof(GameObject)))));
		}
		
	}
}
