/*
 * Runs a paged discount-shop screen that is driven by notifications. Awake subscribes to the init
 * channel, and Start wires the buttons. An "init" event clones one item prefab per entry of the
 * GoodList array and lays the clones out in pages of 2×2. A "refresh" event only re-layers those
 * clones and rebroadcasts the list on Msger to the item cards. A "discountInfo" event fills in the
 * detail panel and slides it in. Its Plus and reduction buttons change the shared buyItemNums,
 * which InfoSure sends as a buy request, and ClickLayer.NowClickLayer is 2 while the panel is open
 * and 1 after it closes.
 */
using System;
using UnityEngine;

[Serializable]
public class M_DiscountStore : MonoBehaviour
{
	public V_DiscountStore Viewer;
	
	public NotificationCenter Msger;
	
	private C_DiscountStoreItem C_DiscountStoreItem;
	
	public System.Collections.ArrayList AllItems;
	
	private object IteamArr;
	
	private Transform Discount_Item;
	
	/// <summary>
	/// Hight and Width are subtracted from every cloned item's y and x in Create_all_Ietm, so they
	/// shift the whole grid.
	/// </summary>
	private double Hight = 0.4827919f;
	
	private double Width = 5.914192f;
	
	private int buyItemNums;
	
	public Transform DiscountStores_Item_Info_T;
	
	public Transform DiscountStores_frame_cut_thing_T;
	
	/// <summary>
	/// The four statics below set the item grid: the column step, the row step, the page step and
	/// the number of items per page.
	/// </summary>
	[System.NonSerialized]
	private static float V_length = 3.1107929F;
	
	[System.NonSerialized]
	private static float H_length = 1.5415914F;
	
	[System.NonSerialized]
	private static float page_length = 20.90396F;
	
	/// <summary>
	/// Set_page_num's callers divide by a literal 4 rather than this field, so a change here must
	/// also be made there.
	/// </summary>
	[System.NonSerialized]
	private static int page_has_num = 4;
	
	public virtual void  Start()
	{
		AddEventListeners();
	}
	
	public virtual void  AddEventListeners()
	{
		// The prefab is cached here, and Create_all_Ietm clones it once per item.
		Discount_Item = Viewer.DistountItem;
		NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
		NotificationCenter.DefaultCenter().AddObserver(this, "On_HxDiscountShopShowHide");
		this.Viewer.HashMap["charge"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["InfoSure"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["Plus"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["reduction"].Button.AddObserver(this, "on_release");
		this.Viewer.HashMap["ItemInfoClose"].Button.AddObserver(this, "on_release");
	}
	
	/// <summary>
	/// Awake runs before Start, so the init channel is subscribed before any button observer is
	/// added.
	/// </summary>
	public virtual void  Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "On_HxDiscountShopInit");
	}
	
	public virtual void  on_release(Notification e)
	{
		haxe.lang.DynamicObject send_obj = new haxe.lang.DynamicObject();
		Reflect.setField(send_obj, "EventType", "click");
		// Only the charge and InfoSure branches post to main_on_event. The other branches change
		// local UI only, so the dynamic object they prepared goes unsent.
		if (e.data == this.Viewer.HashMap["charge"].GameObj)
		{
			Reflect.setField(send_obj, "EventNode", "Menu");
			Reflect.setField(send_obj, "EventFrom", "UIRecharge");
			Reflect.setField(send_obj, "EventThingsName", "Show");
			Reflect.setField(send_obj, "EventParam", null);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", send_obj);
		}
		
		if (e.data == this.Viewer.HashMap["InfoSure"].GameObj)
		{
			Reflect.setField(send_obj, "EventNode", "DiscountShop");
			Reflect.setField(send_obj, "EventFrom", "UIDiscountInfo");
			Reflect.setField(send_obj, "EventThingsName", "buy");
			Reflect.setField(send_obj, "EventParam", this.buyItemNums);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", send_obj);
			UnityEngine.Vector3 tempVector = Viewer.HashMap["ItemInfo"].GameObj.transform.localPosition;
			// Setting x to -20 moves the detail panel out of place. setItemInfo moves it back to
			// its shown x and raises the click layer again.
			tempVector.x = -20;
			Viewer.HashMap["ItemInfo"].GameObj.transform.localPosition = tempVector;
			ClickLayer.NowClickLayer = 1;
		}
		
		if (e.data == this.Viewer.HashMap["Plus"].GameObj)
		{
			buyItemNums++;
			set_gameobject_text_contents(this.Viewer.HashMap["NumText"].text, buyItemNums + "");
		}
		
		if (e.data == this.Viewer.HashMap["reduction"].GameObj)
		{
			// The quantity never drops below 1. Pressing reduction at 1 only rewrites the same
			// text.
			if (buyItemNums > 1)buyItemNums--;
			set_gameobject_text_contents(this.Viewer.HashMap["NumText"].text, buyItemNums + "");
		}
		
		if (e.data == this.Viewer.HashMap["ItemInfoClose"].GameObj)
		{
			UnityEngine.Vector3 tempVector = Viewer.HashMap["ItemInfo"].GameObj.transform.localPosition;
			tempVector.x = -20;
			Viewer.HashMap["ItemInfo"].GameObj.transform.localPosition = tempVector;
			ClickLayer.NowClickLayer = 1;
		}
	}
	
	/// <summary>
	/// Dispatches on EventThingsName, and unknown names fall through to the mask post alone. A
	/// "timerefresh" payload is passed unchanged to every item card on Msger.
	/// </summary>
	public virtual System.Collections.IEnumerator On_HxDiscountShopInit(Notification e)
	{
		object TNm = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(TNm, "init"))
		{
			ClickLayer.NowClickLayer = 1;
			set_contents(e);
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(TNm, "refresh"))
		{
			refresh_contents(e);
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(TNm, "discountInfo"))
			setItemInfo(e);
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(TNm, "timerefresh"))
		{
			object TNm2 = Reflect.field(e.data, "EventParam");
			Msger.PostNotification(this, "Refresh_time", TNm2);
		}
		
		// The mask notification is sent after one fixed-update wait, whichever branch ran.
		yield return new WaitForFixedUpdate();
		NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "DiscountItem_item_Show_Area");
	}
	
	public virtual void  set_contents(Notification e)
	{
		object cos = Reflect.field(e.data, "EventParam");
		IteamArr = Reflect.field(cos, "GoodList");
		Create_all_Ietm(HxArray.getLength((Array) IteamArr));
		System.Double __temp_cos0 = HxArray.getLength((Array) IteamArr);
		// The page count rounds up and divides as a double. For example, 9 goods give 9/4 = 2.25,
		// which becomes 3 pages, and 0 goods give 0 pages.
		Set_page_num((int) System.Math.Ceiling(__temp_cos0 / 4));
	}
	
	public virtual void  refresh_contents(Notification e)
	{
		object cos = Reflect.field(e.data, "EventParam");
		IteamArr = Reflect.field(cos, "GoodList");
		Create_Ietm(HxArray.getLength((Array) IteamArr));
		System.Double __temp_cos0 = HxArray.getLength((Array) IteamArr);
		Set_page_num((int) System.Math.Ceiling(__temp_cos0 / 4));
		// Item cards listening on Msger pick out their own entry from this array by index and
		// redraw.
		Msger.PostNotification(this, "Set_Refresh_Content", IteamArr);
	}
	
	public virtual void  setItemInfo(Notification e)
	{
		object cos = Reflect.field(e.data, "EventParam");
		pic_position_set(Viewer.HashMap["InfoPic"].GameObj, (haxe.lang.DynamicObject) Reflect.field(cos, "point"));
		ColorTextMain text_color = (ColorTextMain) Viewer.HashMap["ColorFont"].GameObj.GetComponent("ColorTextMain");
		System.String nSGA = (System.String) Reflect.field(cos, "Content");
		text_color.change_text(nSGA);
		Slip drag = (Slip) Viewer.HashMap["DragBack"].GameObj.GetComponent(typeof(Slip));
		drag.reset_page_pos();
		// The scroll range is limited by the measured height of the description text, after the
		// scroll is first reset to its start.
		drag.set_end_edge_pos_dis(new Vector3(0, text_color.FontTotalHeight, 0));
		// The quantity resets to 1 each time the panel opens, so InfoSure sends at least 1.
		buyItemNums = 1;
		set_gameobject_text_contents(Viewer.HashMap["PriceText"].text, Reflect.field(cos, "IteamPrice") + "");
		set_gameobject_text_contents(Viewer.HashMap["NumText"].text, buyItemNums + "");
		UnityEngine.Vector3 tempVector = Viewer.HashMap["ItemInfo"].GameObj.transform.localPosition;
		tempVector.x = 5.275863f;
		Viewer.HashMap["ItemInfo"].GameObj.transform.localPosition = tempVector;
		ClickLayer.NowClickLayer = 2;
	}
	
	public virtual void  pic_position_set(UnityEngine.GameObject url, haxe.lang.DynamicObject p)
	{
		The_2D_Tile_Sprite_MeshUV uv_set = (The_2D_Tile_Sprite_MeshUV) url.GetComponent("The_2D_Tile_Sprite_MeshUV");
		uv_set.SpriteX = System.Convert.ToSingle(Reflect.field(p, "X"));
		uv_set.SpriteY = System.Convert.ToSingle(Reflect.field(p, "Y"));
		uv_set.set_mesh_uv();
	}
	
	public virtual void  set_gameobject_text_contents(UnityEngine.TextMesh name_s, System.String text_s)
	{
		TextMesh _set_text = null;
		_set_text = name_s;
		_set_text.text = text_s;
	}
	
	public virtual void  Set_page_num(int pages)
	{
		PageDrag drag_page = (PageDrag) Viewer.HashMap["CutBg"].GameObj.GetComponent("PageDrag");
		drag_page.init_page_info(pages, 1, page_length);
	}
	
	public virtual void  Create_all_Ietm(int ItemsNums)
	{
		AllItems = new System.Collections.ArrayList();
		for (int i = 0; i < ItemsNums; i++)
		{
			// Each clone is parented under CutObj and named with its index, in the same order as
			// the goods array.
			Transform child = UnityEngine.Object.Instantiate(Discount_Item) as Transform;
			object child_data = HxArray.getChildByIndex((Array) IteamArr, i);
			child.parent = Viewer.HashMap["CutObj"].GameObj.transform;
			child.gameObject.name = "Discount_cut_item" + i;
			// Integer division picks the page, i % 4 % 2 picks the column and i % 4 / 2 picks the
			// row. For example, i = 5 gives x = 1·20.904 + 1·3.111 − 5.914 ≈ 18.10 and y = 0·1.542
			// − 0.483 ≈ −0.48, while i = 2 gives x ≈ −5.91 and y ≈ 1.06.
			System.Double __temp_ani0 = i / page_has_num * page_length + i % page_has_num % 2 * V_length - Width;
			UnityEngine.Vector3 tempVector = child.localPosition;
			tempVector.x = (float) __temp_ani0;
			child.localPosition = tempVector;
			System.Double __temp_ani1 = i % page_has_num / 2 * H_length - Hight;
			UnityEngine.Vector3 tempVector1 = child.localPosition;
			tempVector1.y = (float) __temp_ani1;
			child.localPosition = tempVector1;
			UnityEngine.Vector3 tempVector2 = child.localPosition;
			tempVector2.z = 2;
			child.localPosition = tempVector2;
			// A new controller is built for each clone, and this field keeps only the one for the
			// last item.
			C_DiscountStoreItem = new C_DiscountStoreItem();
			C_DiscountStoreItem.Build(Msger, child.gameObject, this.transform, i, ((haxe.lang.DynamicObject) child_data));
			AllItems.Add(child);
		}
	}
	
	public virtual void  Create_Ietm(int ItemsNums)
	{
		// Existing clones are re-layered and none are created or destroyed. For example, with 6
		// clones and 4 goods, clones 0–3 get z = 2 and clones 4 and 5 get z = 50.
		for (int i = 0; i < AllItems.Count; i++)
		{
			Transform child = AllItems[i] as Transform;
			UnityEngine.Vector3 tempVector = child.transform.localPosition;
			tempVector.z = 2;
			child.transform.localPosition = tempVector;
			if (i < ItemsNums)
			{
				continue;
			}
			
			UnityEngine.Vector3 tempVector1 = child.transform.localPosition;
			tempVector1.z = 50;
			child.transform.localPosition = tempVector1;
		}
	}
	
	public virtual void  On_HxDiscountShopShowHide(Notification e)
	{
		object TNm = Reflect.field(e.data, "EventThingsName");
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(TNm, "show"))ClickLayer.NowClickLayer = 1;
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(TNm, "hide"))
		{
			// Hiding drops the click layer to 0 and asks for this screen's control to be
			// destroyed.
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_DiscountStore");
		}
	}
}
