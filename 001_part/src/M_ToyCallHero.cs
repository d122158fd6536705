/*
 * Drives a paged grid of hero fragments that can be summoned into heroes or sold. The grid reuses
 * a window of 3 * pageNum item slots covering the previous, current and next page. setPageCut and
 * setAllPageCut map data indices onto those slots, and setSelectBg and setSellActive use the same
 * mapping. Observers registered in addEventListener deliver drags, clicks and server replies.
 * Button releases are routed in on_release, while CallHeroResult and SellResult replace data and
 * redraw through refreshData. Sell mode collects data indices in itemSellIndexList until they are
 * posted as a SellSp event.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class M_ToyCallHero : MonoBehaviour
{
	public V_ToyCallHero Viewer;
	
	public NotificationCenter Msger;
	
	/// <summary>
	/// Slot items for the three-page window; the drawing methods index it up to 3 * pageNum - 1, so
	/// it must hold at least that many entries.
	/// </summary>
	public UnityScript.Lang.Array ItemList;
	
	/// <summary>
	/// Data index (not slot index) of the selected fragment, or -1 when none is selected.
	/// </summary>
	private int selectIndex;
	
	/// <summary>
	/// Data indices marked for sale, cleared on entering sell mode.
	/// </summary>
	private UnityScript.Lang.Array itemSellIndexList;
	
	private bool isSellState;
	
	/// <summary>
	/// Array of fragment entries; each carries count, sp_id, HeroId and an spInfo object.
	/// </summary>
	private object data;
	
	private int totalPage;
	
	private int itemNum;
	
	private int pageNum;
	
	/// <summary>
	/// Current page, counted from 1.
	/// </summary>
	private int nowPage;
	
	public M_ToyCallHero()
	{
		pageNum = 30;
		nowPage = 1;
	}

	/// <summary>
	/// Resets state for a new data array and registers observers; it does not fill the slots, which
	/// SetCallHeroData does with the page-1 layout.
	/// </summary>
	public virtual void Init(object _data)
	{
		ItemList = new UnityScript.Lang.Array();
		addEventListener();
		data = _data;
		itemNum = HxArray.getLength((Array)data);
		itemSellIndexList = new UnityScript.Lang.Array();
		selectIndex = -1;
		isSellState = false;
		// Example: 65 entries with pageNum 30 give ceil(65 / 30) = 3 pages; 0 entries give 0
		// pages.
		totalPage = (int)Mathf.Ceil(UnityBuiltins.parseFloat(itemNum.ToString()) / UnityBuiltins.parseFloat(pageNum.ToString()));
		Viewer.PageDrag.init_page_info(totalPage, 1, 7.2f);
	}

	private void addEventListener()
	{
		// Each name passed matches a public method of this class that takes a Notification.
		Viewer.PageDrag.AddObserver(this, "on_drag_over_page_change");
		Msger.AddObserver(this, "on_button_click");
		Msger.AddObserver(this, "pushSellIndex");
		Msger.AddObserver(this, "popSellIndex");
		Msger.AddObserver(this, "SellResult");
		Msger.AddObserver(this, "CallHeroResult");
		// All four buttons share on_release, which tells them apart by the GameObject in e.data.
		Viewer.HashMap["YellowBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["GreenBtn"].Button.AddObserver(this, "on_release");
		Viewer.ComposeTipsCloseBtn.AddObserver(this, "on_release");
		Viewer.ComposeTipsCofirmBtn.AddObserver(this, "on_release");
	}

	/// <summary>
	/// Destroys every slot item and leaves ItemList empty, so slots must be rebuilt before any page
	/// is drawn again.
	/// </summary>
	public virtual void cleanItem()
	{
		C_ToyItem item;
		for (int i = 0; i < ItemList.length; i++)
		{
			item = (C_ToyItem)RuntimeServices.Coerce(ItemList[i], typeof(C_ToyItem));
			item.Destroy();
		}
		ItemList = new UnityScript.Lang.Array();
	}

	public virtual void on_drag_over_page_change(Notification e)
	{
		// e.data carries the target page number as text.
		int targetPage = int.Parse((string)RuntimeServices.Coerce(e.data, typeof(string)));
		if (nowPage != targetPage)
		{
			nowPage = targetPage;
			setPageCut();
		}
		else
		{
			// Same page: only snap the list back, without redrawing.
			resetListBackPos();
		}
	}

	/// <summary>
	/// Redraws the window for nowPage. Example with pageNum 30 and nowPage 4 (a middle page): slots
	/// 0..89 show data 60..149.
	/// </summary>
	private void setPageCut()
	{
		C_ToyItem item = null;
		int slotIndex = default(int);
		if (nowPage <= 1)
		{
			// Page 1 has no previous page, so the first third is blanked below and slots
			// pageNum..3*pageNum-1 show data from 0.
			setAllPageCut(pageNum, 3 * pageNum, 0);
			slotIndex = 0;
			while (slotIndex < pageNum)
			{
				item = (C_ToyItem)RuntimeServices.Coerce(ItemList[slotIndex], typeof(C_ToyItem));
				item.SetItemBg(true);
				item.SetEmptyMap();
				if (isSellState)
				{
					item.setSellBg(false, false);
				}
				slotIndex++;
			}
		}
		else if (nowPage == totalPage)
		{
			// A single page takes the first branch, so here nowPage is at least 2; the last third
			// has no following page and is blanked.
			setAllPageCut(0, 2 * pageNum, (nowPage - 2) * pageNum);
			slotIndex = 2 * pageNum;
			while (slotIndex < 3 * pageNum)
			{
				item = (C_ToyItem)RuntimeServices.Coerce(ItemList[slotIndex], typeof(C_ToyItem));
				item.SetItemBg(false);
				item.SetEmptyMap();
				if (isSellState)
				{
					item.setSellBg(false, false);
				}
				slotIndex++;
			}
		}
		else
		{
			setAllPageCut(0, 3 * pageNum, (nowPage - 2) * pageNum);
		}
		// Both redraw paths end by snapping the list back and moving the selection marker, because
		// the selected entry's slot shifts with the page.
		resetListBackPos();
		setSelectBg();
	}

	/// <summary>
	/// Stops the drag tween keyed by DragParant's name before placing DragParant at StartPoint.
	/// </summary>
	private void resetListBackPos()
	{
		Viewer.PageDragTween.StopTweenById(Viewer.DragParant.name);
		Viewer.DragParant.position = Viewer.PageDrag.StartPoint.transform.position;
	}

	/// <summary>
	/// Fills slots startNum..endNum-1, where slot i shows data itemStartNum + (i - startNum); slots
	/// whose data index reaches itemNum are drawn empty.
	/// </summary>
	private void setAllPageCut(int startNum, int endNum, int itemStartNum)
	{
		DynamicObject entry = null;
		int dataIndex;
		dataIndex = default(int);
		C_ToyItem slotItem = null;
		DynamicObject spInfo = null;
		
		for (int i = startNum; i < endNum; i++)
		{
			dataIndex = itemStartNum + (i - startNum);
			slotItem = (C_ToyItem)RuntimeServices.Coerce(ItemList[i], typeof(C_ToyItem));
			if (dataIndex < itemNum)
			{
				entry = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex((Array)data, dataIndex), typeof(DynamicObject));
				int ownedCount = RuntimeServices.UnboxInt32(Reflect.field(entry, "count"));
				spInfo = (DynamicObject)RuntimeServices.Coerce(Reflect.field(entry, "spInfo"), typeof(DynamicObject));
				int neededCount = RuntimeServices.UnboxInt32(Reflect.field(spInfo, "srcCount"));
				// The last argument is true when the owned count meets spInfo srcCount, e.g. 30
				// owned of 30 needed.
				slotItem.SetItemData(haxe.Json.parse((string)RuntimeServices.Coerce(Reflect.field(spInfo, "headPoint"), typeof(string))), ownedCount.ToString(), dataIndex, ownedCount >= neededCount);
				if (isSellState)
				{
					// In sell mode, slots whose data index is in itemSellIndexList are drawn as
					// chosen.
					if (findIndex(dataIndex) != -1)
					{
						slotItem.setSellBg(true, true);
					}
					else
					{
						slotItem.setSellBg(true, false);
					}
				}
			}
			else
			{
				slotItem.SetItemBg(false);
				slotItem.SetEmptyMap();
				if (isSellState)
				{
					slotItem.setSellBg(false, false);
				}
			}	
		}
	}

	public virtual void SetCallHeroData()
	{
		// Page-1 layout: slots pageNum..3*pageNum-1 from data 0, leaving the first third
		// untouched.
		setAllPageCut(pageNum, 3 * pageNum, 0);
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "CallHero_Show_Area");
	}

	public virtual void CallHeroResult(Notification e)
	{
		DynamicObject val = (DynamicObject)RuntimeServices.Coerce(e.data, typeof(DynamicObject));
		// The reply nests the new array at list.user_sp.
		data = Reflect.field(Reflect.field(val, "list"), "user_sp");
		refreshData();
	}

	/// <summary>
	/// Clamps nowPage to the new last page. Example: on page 3, dropping from 65 to 50 entries
	/// gives totalPage 2 and nowPage 2; empty data gives nowPage 0, which setPageCut treats as page
	/// 1.
	/// </summary>
	private void refreshData()
	{
		itemNum = HxArray.getLength((Array)data);
		totalPage = (int)Mathf.Ceil(UnityBuiltins.parseFloat(itemNum.ToString()) / UnityBuiltins.parseFloat(pageNum.ToString()));
		if (nowPage > totalPage)
		{
			nowPage = totalPage;
		}
		Viewer.PageDrag.init_page_info(totalPage, nowPage, 7.03f);
		setPageCut();
	}

	public virtual void SellResult(Notification e)
	{
		// e.data is the new array itself; the selection is cleared since old data indices may now
		// point at other entries.
		data = e.data;
		refreshData();
		selectIndex = -1;
		setSelectBg();
		Viewer.HeroNameText.text = string.Empty;
		Viewer.HeroAttrText.text = string.Empty;
	}

	public virtual void on_button_click(Notification e)
	{
		// e.data is the clicked entry's data index; its spInfo supplies the name and the attack,
		// defense, health and speed aptitude values.
		selectIndex = RuntimeServices.UnboxInt32(e.data);
		setSelectBg();
		DynamicObject val = null;
		val = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex((Array)data, selectIndex), typeof(DynamicObject));
		val = (DynamicObject)RuntimeServices.Coerce(Reflect.field(val, "spInfo"), typeof(DynamicObject));
		// Without spInfo the previous text stays.
		if (val != null)
		{
			Viewer.HeroNameText.text = ColorFont.getColorTextByQualityNum(RuntimeServices.UnboxInt32(Reflect.field(val, "quality")), (string)RuntimeServices.Coerce(Reflect.field(val, "name"), typeof(string)));
			Viewer.HeroAttrText.text = "攻击资质：" + Reflect.field(val, "attackMulti") + "   防御资质：" + Reflect.field(val, "armorMulti") + "   生命资质：" + Reflect.field(val, "healthMulti") + "   速度资质：" + Reflect.field(val, "speedMulti");
		}
	}

	public virtual void pushSellIndex(Notification e)
	{
		// No duplicate check: pushing an index twice stores it twice, and popSellIndex removes one
		// occurrence per call.
		itemSellIndexList.push(e.data);
	}

	/// <summary>
	/// Returns the position of the first element equal to _index under runtime equality, or -1.
	/// </summary>
	private int findIndex(object _index)
	{
		int result = -1;
		for (int i = 0; i < itemSellIndexList.length; i++)
		{
			if (RuntimeServices.EqualityOperator(itemSellIndexList[i], _index))
			{
				result = i;
				break;
			}
		}
		return result;
	}

	public virtual void popSellIndex(Notification e)
	{
		int dataIndex = RuntimeServices.UnboxInt32(e.data);
		int listPos = findIndex(dataIndex);
		if (listPos != -1)
		{
			itemSellIndexList.splice(listPos, 1);
		}
	}

	/// <summary>
	/// Example: pageNum 30, nowPage 3, selectIndex 45 gives slot 15; on page 1 the window starts at
	/// data -30, so data 0 lands in slot 30.
	/// </summary>
	private void setSelectBg()
	{
		if (selectIndex >= 0 && selectIndex >= (nowPage - 2) * pageNum && selectIndex < (nowPage - 2) * pageNum + 3 * pageNum)
		{
			int slotIndex = selectIndex - (nowPage - 2) * pageNum;
			C_ToyItem item = (C_ToyItem)RuntimeServices.Coerce(ItemList[slotIndex], typeof(C_ToyItem));
			Viewer.ToyItemSelect.localPosition = item.viewer.transform.localPosition + new Vector3(2.8E-05f, -0.02271964f, 0.5f);
		}
		else
		{
			// Nothing selected or outside the window: park the marker off-screen.
			Viewer.ToyItemSelect.localPosition = new Vector3(0f, -1000f, 0f);
		}
	}

	/// <summary>
	/// Toggles the sell backgrounds for the window. On page 1 the first third is skipped, and data
	/// index 0 maps to slot pageNum, which i + firstDataIndex - firstSlot accounts for. Slots past
	/// itemNum always get the sell background off.
	/// </summary>
	private void setSellActive(bool _active)
	{
		C_ToyItem item = null;
		int firstDataIndex = default(int);
		int firstSlot = default(int);
		if (nowPage == 1)
		{
			firstDataIndex = 0;
			firstSlot = pageNum;
		}
		else
		{
			firstDataIndex = (nowPage - 2) * pageNum;
			// This branch only runs when nowPage is not 1, so firstSlot is 0 here.
			firstSlot = ((nowPage != 1) ? 0 : pageNum);
		}
		for (int i = firstSlot; i < 3 * pageNum; i++)
		{
			item = (C_ToyItem)RuntimeServices.Coerce(ItemList[i], typeof(C_ToyItem));
			if (i + firstDataIndex - firstSlot < itemNum)
			{
				item.setSellBg(_active, false);
			}
			else
			{
				item.setSellBg(false, false);
			}
		}
	}

	
	/// <summary>
	/// Wraps the name and parameter into a click event from the toy UI and posts it as
	/// main_on_event through a coroutine, so delivery happens asynchronously.
	/// </summary>
	private void uiEvent(string _eventName, object _param)
	{
		DynamicObject val = new DynamicObject();
		Reflect.setField(val, "EventType", "click");
		Reflect.setField(val, "EventNode", "Toy");
		Reflect.setField(val, "EventFrom", "UIToy");
		Reflect.setField(val, "EventThingsName", _eventName);
		Reflect.setField(val, "EventParam", _param);
		StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", val));
	}

	/// <summary>
	/// In sell mode submits the chosen fragments; otherwise opens the compose dialog for the
	/// selected one.
	/// </summary>
	private void yellowBtnClick()
	{
		DynamicObject val = null;
		if (isSellState)
		{
			if (itemSellIndexList.length == 0)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>请先选择要出售的伙伴碎片");
			}
			else
			{
				// Sell mode ends before submitting, restoring the summon and sell labels.
				isSellState = false;
				setSellActive(false);
				Viewer.HashMap["YellowBtn"].text.text = "伙伴召唤";
				Viewer.HashMap["GreenBtn"].text.text = "碎片出售";
				// Builds bracketed lists of quoted values, each entry's whole count and its sp_id;
				// e.g. counts 5 and 3 give ["5","3"]. The list is non-empty here, so a trailing
				// comma always exists for Substring to drop.
				string numsText = "[";
				string idsText = "[";
				for (int i = 0; i < itemSellIndexList.length; i++)
				{
					val = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex((Array)data, RuntimeServices.UnboxInt32(itemSellIndexList[i])), typeof(DynamicObject));
					numsText += "\"" + Reflect.field(val, "count") + "\",";
					idsText += "\"" + Reflect.field(val, "sp_id") + "\",";
				}
				numsText = numsText.Substring(0, numsText.Length - 1);
				idsText = idsText.Substring(0, idsText.Length - 1);
				numsText += "]";
				idsText += "]";
				val = new DynamicObject();
				Reflect.setField(val, "Nums", numsText);
				Reflect.setField(val, "Ids", idsText);
				Reflect.setField(val, "Type", string.Empty);
				uiEvent("SellSp", val);
			}
		}
		else if (selectIndex == -1)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>请先选择伙伴碎片");
		}
		else
		{
			// Shows owned/needed counts such as 12/30, the cost field, the quality-coloured name
			// and both icons from headPoint X and Y.
			Viewer.ComposeTips.SetActive(true);
			val = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex((Array)data, selectIndex), typeof(DynamicObject));
			int ownedCount = RuntimeServices.UnboxInt32(Reflect.field(val, "count"));
			DynamicObject spInfo = (DynamicObject)RuntimeServices.Coerce(Reflect.field(val, "spInfo"), typeof(DynamicObject));
			int neededCount = RuntimeServices.UnboxInt32(Reflect.field(spInfo, "srcCount"));
			Viewer.ComposeNumText.text = ownedCount + "/" + neededCount;
			Viewer.GoldText.text = Reflect.field(Reflect.field(val, "spInfo"), "cose").ToString();
			Viewer.HeroName.text = ColorFont.getColorTextByQualityNum(RuntimeServices.UnboxInt32(Reflect.field(spInfo, "quality")), (string)RuntimeServices.Coerce(Reflect.field(spInfo, "hero_name"), typeof(string)));
			object headPoint = haxe.Json.parse((string)RuntimeServices.Coerce(Reflect.field(spInfo, "headPoint"), typeof(string)));
			headPoint = (DynamicObject)RuntimeServices.Coerce(headPoint, typeof(DynamicObject));
			Viewer.SpIcon.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(headPoint, "X"));
			Viewer.SpIcon.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(headPoint, "Y"));
			Viewer.SpIcon.set_mesh_uv();
			Viewer.Icon.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(headPoint, "X"));
			Viewer.Icon.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(headPoint, "Y"));
			Viewer.Icon.set_mesh_uv();
			// Raised while the dialog is open; closing or confirming sets it back to 1.
			ClickLayer.NowClickLayer = 2;
		}
	}

	public virtual void on_release(Notification e)
	{
		if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["YellowBtn"].GameObj))
		{
			yellowBtnClick();
		}
		else if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["GreenBtn"].GameObj))
		{
			if (isSellState)
			{
				isSellState = false;
				setSellActive(false);
				Viewer.HashMap["YellowBtn"].text.text = "伙伴召唤";
				Viewer.HashMap["GreenBtn"].text.text = "碎片出售";
			}
			else
			{
				// Entering sell mode starts from an empty selection; labels become confirm-sale
				// and cancel.
				itemSellIndexList = new UnityScript.Lang.Array();
				isSellState = true;
				setSellActive(true);
				Viewer.HashMap["YellowBtn"].text.text = "确认出售";
				Viewer.HashMap["GreenBtn"].text.text = "取 消";
			}
		}
		else if (RuntimeServices.EqualityOperator(e.data, Viewer.ComposeTipsCloseBtn.transform.gameObject))
		{
			ClickLayer.NowClickLayer = 1;
			Viewer.ComposeTips.SetActive(false);
		}
		else if (RuntimeServices.EqualityOperator(e.data, Viewer.ComposeTipsCofirmBtn.transform.gameObject))
		{
			DynamicObject val = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex((Array)data, selectIndex), typeof(DynamicObject));
			int ownedCount = RuntimeServices.UnboxInt32(Reflect.field(val, "count"));
			int neededCount = RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(val, "spInfo"), "srcCount"));
			// Rechecked at confirm time; a shortfall shows a tip and keeps the dialog open.
			if (ownedCount >= neededCount)
			{
				ClickLayer.NowClickLayer = 1;
				Viewer.ComposeTips.SetActive(false);
				uiEvent("CallHero", Reflect.field(val, "HeroId"));
			}
			else
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>当前伙伴碎片数不够合成");
			}
		}
	}
}
