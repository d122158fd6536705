/*
 * Fills and refreshes the discount shop window from On_HxDiscountShopInit notifications. The
 * handler branches on EventThingsName. init runs set_contents and then refresh_contents, refresh
 * runs refresh_contents alone, discountInfo fills the item info panel, and timerefresh writes each
 * slot's time text. After one fixed-update wait it posts two shield-open messages. Item slots are
 * driven through the DiscountStores_Cut_Set component fetched in Awake, and paging through
 * PageDrag. The info panel's quantity and price are stored on DiscountInfo_Show_Close.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.root;
[System.SerializableAttribute()]
public class DiscountStoresInit : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Taken from DiscountStores_frame_cut_thing_T in Awake; every slot and time update goes
	/// through it, so that Transform must be assigned before Awake runs.
	/// </summary>
	private DiscountStores_Cut_Set DiscountThingsJs;
	
	private Common_Param_function CommonJs;
	
	public UnityEngine.Transform DiscountStores_Item_Info_T;
	
	public UnityEngine.Transform DiscountStores_frame_cut_thing_T;
	
	/// <summary>
	/// Goods list from the latest init or refresh event, kept untyped and coerced to an array at
	/// each read.
	/// </summary>
	private object IteamArr;
	
	public DiscountStoresInit()
	{
	}
	
	public virtual void  Awake()
	{
		DiscountThingsJs = ((DiscountStores_Cut_Set) this.DiscountStores_frame_cut_thing_T.GetComponent("DiscountStores_Cut_Set"));
		CommonJs = Common_Param_function.Instance();
		// Registration happens in Awake, so notifications posted before this object wakes are not
		// received.
		NotificationCenter.DefaultCenter().AddObserver(((UnityEngine.MonoBehaviour) this), "On_HxDiscountShopInit");
	}
	
	/// <summary>
	/// As an iterator method, none of its body runs until the enumerator is advanced. The branch
	/// work runs on the first step, and the shield messages run after the yield.
	/// </summary>
	public virtual System.Collections.IEnumerator On_HxDiscountShopInit(Notification e)
	{
		System.Object ev_type = Reflect.field(e.data, "EventThingsName");
		bool isInit = RuntimeServices.EqualityOperator(ev_type, "init");
		if (isInit || RuntimeServices.EqualityOperator(ev_type, "refresh"))
		{
			if (isInit)
			{
				// With init, both set_contents and refresh_contents read the same EventParam.
				// Create_all_Ietm and then Create_Ietm are therefore called with the same item
				// count.
				this.set_contents(e);
			}
			this.refresh_contents(e);
		}
		else if (RuntimeServices.EqualityOperator(ev_type, "discountInfo"))
		{
			this.setItemInfo(e);
		}
		else if (RuntimeServices.EqualityOperator(ev_type, "timerefresh"))
		{
			{
				System.Object param = Reflect.field(e.data, "EventParam");
				// EventParam is an array with one time value per item slot; element i goes to slot
				// i. The int counter is compared against a double length.
				double length = HxArray.getLength((System.Array) RuntimeServices.Coerce(param, typeof(System.Array)));
				int i = 0;
				while (i < length)
				{
					System.String time = RuntimeServices.op_Addition(HxArray.getChildByIndex((System.Array) RuntimeServices.Coerce(param, typeof(System.Array)), i), "");
					this.DiscountThingsJs.time_text_set(i, time);
					i++;
				}
			}
		}
		
		// The shield messages follow one fixed update after any EventThingsName, matched or not,
		// naming the item area and then the info area.
		yield return new UnityEngine.WaitForFixedUpdate();
		NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "mask_screen_set_all_shield_open", "DiscountItem_item_Show_Area");
		NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "mask_screen_set_all_shield_open", "DiscountItem_info_Show_Area");
	}
	
	public virtual void  set_contents(Notification e)
	{
		System.Object param = Reflect.field(e.data, "EventParam");
		// EventParam must carry GoodList, an array of item objects, and OwnGold, shown as text.
		this.IteamArr = Reflect.field(param, "GoodList");
		UnityEngine.TextMesh source_gold_text = null;
		// Transform.Find with a plain name searches only direct children, so the gold label must
		// sit directly under this object.
		source_gold_text = ((UnityEngine.TextMesh) this.transform.Find("DiscountItem_own_gold_num_text").GetComponent(typeof(UnityEngine.TextMesh)));
		source_gold_text.text = RuntimeServices.op_Addition(Reflect.field(param, "OwnGold"), "");
		this.DiscountThingsJs.Create_all_Ietm(HxArray.getLength((System.Array) RuntimeServices.Coerce(this.IteamArr, typeof(System.Array))));
		double item_nums = HxArray.getLength((System.Array) RuntimeServices.Coerce(this.IteamArr, typeof(System.Array)));
		// Four items per page, rounded up; item_nums is a double, so the division is not
		// truncated. Example: 9 items gives ceil(2.25) = 3 pages, 8 gives 2, and 0 gives 0.
		this.Set_page_num(((int) System.Math.Ceiling(item_nums / 4)));
		for (int i = 0; i < item_nums; i++)
		{
			// Each goods entry is coerced to a DynamicObject and given to slot i in list order.
			this.DiscountThingsJs.Set_Item_Data(i, ((haxe.lang.DynamicObject) RuntimeServices.Coerce(HxArray.getChildByIndex((System.Array) RuntimeServices.Coerce(this.IteamArr, typeof(System.Array)), i), typeof(haxe.lang.DynamicObject))));
		}
	}
	
	public virtual void  refresh_contents(Notification e)
	{
		System.Object param = Reflect.field(e.data, "EventParam");
		this.IteamArr = Reflect.field(param, "GoodList");
		UnityEngine.TextMesh source_gold_text = null;
		source_gold_text = ((UnityEngine.TextMesh) this.transform.Find("DiscountItem_own_gold_num_text").GetComponent(typeof(UnityEngine.TextMesh)));
		source_gold_text.text = RuntimeServices.op_Addition(Reflect.field(param, "OwnGold"), "");
		// This differs from set_contents only in calling Create_Ietm instead of Create_all_Ietm.
		this.DiscountThingsJs.Create_Ietm(HxArray.getLength((System.Array) RuntimeServices.Coerce(this.IteamArr, typeof(System.Array))));
		double item_nums = HxArray.getLength((System.Array) RuntimeServices.Coerce(this.IteamArr, typeof(System.Array)));
		this.Set_page_num(((int) System.Math.Ceiling(item_nums / 4)));
		for (int i = 0; i < item_nums; i++)
		{
			this.DiscountThingsJs.Set_Item_Data(i, ((haxe.lang.DynamicObject) RuntimeServices.Coerce(HxArray.getChildByIndex((System.Array) RuntimeServices.Coerce(this.IteamArr, typeof(System.Array)), i), typeof(haxe.lang.DynamicObject))));
		}
	}
	
	/// <summary>
	/// Sets up the info panel for one item in this order. The picture is set from point, Content
	/// goes into the colored text, and the scroll list is reset with the text height. Last, the
	/// purchase starts at quantity 1 at IteamPrice.
	/// </summary>
	public virtual void  setItemInfo(Notification e)
	{
		System.Object param = Reflect.field(e.data, "EventParam");
		this.pic_position_set("DiscountStores_Item_Info_pic", ((haxe.lang.DynamicObject) RuntimeServices.Coerce(Reflect.field(param, "point"), typeof(haxe.lang.DynamicObject))));
		ColorTextMain color_textJs = ((ColorTextMain) this.DiscountStores_Item_Info_T.Find("DiscountStores_Item_Info_ColorFont").GetComponent("ColorTextMain"));
		System.String text = (System.String) RuntimeServices.Coerce(Reflect.field(param, "Content"), typeof(System.String));
		color_textJs.change_text(text);
		Slip slipJs = ((Slip) this.DiscountStores_Item_Info_T.Find("DiscountStoresItem_InfoList_Drag_Back").GetComponent(typeof(Slip)));
		slipJs.reset_page_pos();
		// FontTotalHeight is read after change_text, so the end-edge distance reflects the new
		// content.
		slipJs.set_end_edge_pos_dis(new UnityEngine.Vector3(0, color_textJs.FontTotalHeight, 0));
		DiscountInfo_Show_Close discountInfo_shwoJS = ((DiscountInfo_Show_Close) this.DiscountStores_Item_Info_T.GetComponent("DiscountInfo_Show_Close"));
		discountInfo_shwoJS.buyItemNums = 1;
		// IteamPrice is unboxed as Int32, so it must arrive as an integer.
		discountInfo_shwoJS.buyItemPrice = RuntimeServices.UnboxInt32(Reflect.field(param, "IteamPrice"));
		this.set_gameobject_text_contents("DiscountStores_Item_Info_prices_text", RuntimeServices.op_Addition(Reflect.field(param, "IteamPrice"), ""));
		// Example: a price of 50 shows price 50 and quantity 1, matching what the plus and minus
		// buttons then multiply.
		this.set_gameobject_text_contents("DiscountStores_Item_Info_nums_text", RuntimeServices.op_Addition(discountInfo_shwoJS.buyItemNums, ""));
		DiscountStores_Click_Event sureScript = ((DiscountStores_Click_Event) this.DiscountStores_Item_Info_T.Find("DiscountStores_Item_Info_sure").GetComponent("DiscountStores_Click_Event"));
		// The confirm button starts at 1, matching the panel; the plus and minus buttons keep it
		// in step afterwards.
		sureScript.ItemNums = discountInfo_shwoJS.buyItemNums;
	}
	
	public virtual void  pic_position_set(System.String url, haxe.lang.DynamicObject p)
	{
		The_2D_Tile_Sprite_MeshUV resetUV_script = null;
		resetUV_script = ((The_2D_Tile_Sprite_MeshUV) this.DiscountStores_Item_Info_T.Find(url).GetComponent("The_2D_Tile_Sprite_MeshUV"));
		// point's X and Y are unboxed as floats into the sprite coordinates, and set_mesh_uv runs
		// after both are set.
		resetUV_script.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(p, "X"));
		resetUV_script.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(p, "Y"));
		resetUV_script.set_mesh_uv();
	}
	
	public virtual void  set_gameobject_text_contents(System.String name_s, System.String text_s)
	{
		UnityEngine.TextMesh text_u = null;
		// Searches under DiscountStores_Item_Info_T, unlike the scene-wide lookups in the plus and
		// minus buttons.
		text_u = ((UnityEngine.TextMesh) this.DiscountStores_Item_Info_T.Find(name_s).GetComponent(typeof(UnityEngine.TextMesh)));
		text_u.text = text_s;
	}
	
	public virtual void  Set_page_num(int pages)
	{
		// Looked up scene-wide by name on every call, so DiscountStores_frame_cut_bg must be
		// active when the page count is set.
		PageDrag pageScript = ((PageDrag) UnityEngine.GameObject.Find("DiscountStores_frame_cut_bg").GetComponent("PageDrag"));
		pageScript.init_page_info(pages, 1, 20.90396f);
	}
	
	public virtual void  Main()
	{
	}
}
