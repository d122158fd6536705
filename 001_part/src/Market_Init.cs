/*
 * Fills the market window from "HxMarketInit" notifications. Awake caches the Market_cut_set
 * component on Market_frame_cut_thing_T and registers the observer, so that transform must be
 * assigned before Awake. HxMarketInit dispatches on EventThingsName: "Init" and the twelve
 * category names rebuild the item grid through set_contents, "MarketInfo" fills the detail panel
 * through setItemInfo, and "BuySuccess" rewrites the gold text. After every notification, whatever
 * its name, all twelve category buttons are redrawn so that only the one at index _vnum shows the
 * selected sprite.
 */
using UnityEngine;
using System;
using System.Collections;
using haxe.lang;
using Boo;
using Boo.Lang.Runtime;

[Serializable]
public class Market_Init : MonoBehaviour
{
	/// <summary>
	/// HxMarket_Type_Button indexes this from 0 to 11, so it needs at least twelve entries, ordered
	/// like the _vnum values HxMarketInit assigns to the categories.
	/// </summary>
	public Transform[] Type_button_trans = null;
	public Transform Sell_Item = null;
	public Transform StartPoint = null;
	public Transform Market_frame_cut_thing_T = null;
	public Transform Market_frame_cut_bg_T = null;
	public Transform Market_Item_Info = null;
	private ArrayList AllItems = null;
	private Market_cut_set MarketThingsJs = null;
	private Common_Param_function CommonJs = null;
	/// <summary>
	/// Index of the highlighted category button. It starts at 0 and keeps its value for "Init",
	/// "MarketInfo", "BuySuccess" and unknown names.
	/// </summary>
	private int _vnum = default(int);
	/// <summary>
	/// The current item array, replaced by each set_contents call that reaches a list; it is
	/// coerced back to Array every time it is measured or indexed.
	/// </summary>
	public object IteamArr = ((object)null);
	public double tagLength = default(double);
	[NonSerialized]
	private static float V_length = 2.027227f;
	[NonSerialized]
	private static float H_length = 0.892574f;
	[NonSerialized]
	private static float page_length = 6.226563f;
	[NonSerialized]
	private static int page_num = 2;
	[NonSerialized]
	private static int page_has_num = 12;
	/// <summary>
	/// Returns value as is when it already has the requested type, so the Boo conversion runs only
	/// for values of another type.
	/// </summary>
	private static object coerce_value(object value, Type type)
	{
		return type.IsInstanceOfType(value) ? value : Boo.Lang.Runtime.RuntimeServices.Coerce(value, type);
	}
	public virtual void Awake()
	{
		MarketThingsJs = (Market_cut_set)(((UnityEngine.Component)Market_frame_cut_thing_T).GetComponent("Market_cut_set"));
		CommonJs = (Common_Param_function)(Common_Param_function.Instance());
		NotificationCenter.DefaultCenter().AddObserver(this, "HxMarketInit");
	}
	/// <summary>
	/// Hands the page count to the PageDrag on Market_frame_cut_bg_T, along with two fixed
	/// arguments.
	/// </summary>
	public virtual void Set_page_num(int pages)
	{
		PageDrag e_p = (PageDrag)(((UnityEngine.Component)Market_frame_cut_bg_T).GetComponent("PageDrag"));
		e_p.init_page_info(pages, 1, 3.658492f);
	}
	public virtual void HxMarketInit(Notification e)
	{
		object e_sub_t = Reflect.field(e.data, "EventThingsName");
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "Init"))
		{
			set_contents(e);
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "All"))
		{
			// Category branches call set_contents before updating _vnum, and the highlight loop
			// below reads the new value.
			set_contents(e);
			_vnum = (int)0;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "Hots"))
		{
			set_contents(e);
			_vnum = (int)1;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "BloodBag"))
		{
			set_contents(e);
			_vnum = (int)2;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "Qualification"))
		{
			set_contents(e);
			_vnum = (int)3;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "StarStone"))
		{
			set_contents(e);
			_vnum = (int)4;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "BloodRed"))
		{
			set_contents(e);
			_vnum = (int)5;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "Defense"))
		{
			set_contents(e);
			_vnum = (int)6;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "Experience"))
		{
			set_contents(e);
			_vnum = (int)7;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "Speed"))
		{
			set_contents(e);
			_vnum = (int)8;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "Attack"))
		{
			set_contents(e);
			_vnum = (int)9;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "MeritoriousService"))
		{
			set_contents(e);
			_vnum = (int)10;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "ALockCharm"))
		{
			set_contents(e);
			_vnum = (int)11;
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "MarketInfo"))
		{
			setItemInfo(e);
		}
		else if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_sub_t, "BuySuccess"))
		{
			// Adding an empty string through the Boo runtime turns the gold value into its text
			// form.
			set_gameobject_text_contents("Market_own_gold_text", Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(e.data, "EventParam"), string.Empty));
		}
		// This runs for every notification, so even a "MarketInfo" or "BuySuccess" message
		// repaints the buttons from the current _vnum.
		for(int i = (int)0; i < 12; i++)
		{
			if(i == _vnum)
			{
				HxMarket_Type_Button(i, true);
			}
			else
			{
				HxMarket_Type_Button(i, false);
			}
		}
	}
	public virtual void pic_position_set(string url, DynamicObject p)
	{
		// url is a child path under Market_Item_Info, and p must carry X and Y fields that unbox
		// to float; they become the sprite coordinates that set_mesh_uv applies.
		The_2D_Tile_Sprite_MeshUV e_tile = (The_2D_Tile_Sprite_MeshUV)(((UnityEngine.Component)Market_Item_Info.Find(url)).GetComponent("The_2D_Tile_Sprite_MeshUV"));
		e_tile.SpriteX = ((float)(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(p, "X"))));
		e_tile.SpriteY = ((float)(Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(p, "Y"))));
		e_tile.set_mesh_uv();
	}
	public virtual void set_contents(Notification e)
	{
		object e_items_list = Reflect.field(e.data, "EventParam");
		int e_len;
		// Only the "Init" payload is an object wrapping OwnGolds and GoodsList. Category payloads
		// are the item array itself and go through Create_Ietm instead of Create_all_Ietm.
		if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			set_gameobject_text_contents("Market_own_gold_text", Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(e_items_list, "OwnGolds"), string.Empty));
			e_len = (int)0;
			// With no GoodsList, the grid is sized from the payload's own length field and the
			// method returns early. IteamArr, the page count and the item data are then left
			// unchanged.
			if(Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(e_items_list, "GoodsList"), null))
			{
				e_len = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_items_list, "length"));
				MarketThingsJs.Create_all_Ietm(e_len);
				return ;
			}
			IteamArr = Reflect.field(e_items_list, "GoodsList");
			MarketThingsJs.Create_all_Ietm(HxArray.getLength(((Array)(coerce_value(IteamArr, typeof(Array))))));
		}
		else
		{
			IteamArr = e_items_list;
			MarketThingsJs.Create_Ietm(HxArray.getLength(((Array)(coerce_value(IteamArr, typeof(Array))))));
		}
		double len = HxArray.getLength(((Array)(coerce_value(IteamArr, typeof(Array)))));
		// Twelve items fit on a page, so the count is the length over 12 rounded up; the division
		// is in double. For example, 25 items give ceil(2.083) = 3 pages and 0 items give 0.
		Set_page_num((int)System.Math.Ceiling(len / (int)12));
		// Each element is coerced to DynamicObject and passed to Market_cut_set with its index in
		// the array.
		for(int i = (int)0; i < len; i++)
		{
			MarketThingsJs.Set_Item_Data(i, (DynamicObject)(coerce_value(HxArray.getChildByIndex(((Array)(coerce_value(IteamArr, typeof(Array))))
	, i), typeof(DynamicObject))));
		}
	}
	public virtual void setItemInfo(Notification e)
	{
		// EventParam must provide point, Content, Level and IteamPrice. point positions the
		// picture sprite and Content fills the scrolling description.
		object e_item_info = Reflect.field(e.data, "EventParam");
		Market_Init h = this;
		string e_pic_s = "Market_Item_Info_pic";
		h.pic_position_set(e_pic_s, (DynamicObject)(coerce_value(Reflect.field(e_item_info, "point"), typeof(DynamicObject))));
		ColorTextMain e_font = (ColorTextMain)(((UnityEngine.Component)Market_Item_Info.Find("Market_Item_Info_ColorFont")).GetComponent("ColorTextMain"
	));
		e_font.change_text((string)coerce_value(Reflect.field(e_item_info, "Content"), typeof(string)));
		// The scroll area is reset and then given an end edge from FontTotalHeight, which is read
		// after change_text has set the new description.
		Slip e_font_sld = (Slip)(((UnityEngine.Component)Market_Item_Info.Find("Market_Item_InfoList_Drag_Back")).GetComponent(typeof(Slip)));
		e_font_sld.reset_page_pos();
		e_font_sld.set_end_edge_pos_dis(new Vector3(0f, e_font.FontTotalHeight, 0f));
		GameObject e_txt_obj = ((UnityEngine.Component)Market_Item_Info.FindChild("Market_Item_Info_Level_Name_Text")).gameObject;
		// A truthy Level sets the level text through type_tag and passes 1.743318 to
		// set_gameobject_show_hide; a missing or zero Level passes -20 instead.
		if(Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(e_item_info, "Level")))
		{
			MarketThingsJs.type_tag(e_txt_obj, Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_item_info, "Level")));
			MarketThingsJs.set_gameobject_show_hide(e_txt_obj, 1.743318f);
		}
		else
		{
			MarketThingsJs.set_gameobject_show_hide(e_txt_obj, -20f);
		}
		Market_Item_Info_Show_Close e_Item_Info = (Market_Item_Info_Show_Close)(((UnityEngine.Component)Market_Item_Info).GetComponent("Market_Item_Info_Show_Close"
	));
		// Each time the panel is filled, the quantity resets to 1 and the unit price is stored.
		// The plus and minus buttons read both values when they recompute the total.
		e_Item_Info.buyItemNums = (int)1;
		e_Item_Info.buyItemPrice = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(e_item_info, "IteamPrice"));
		set_transform_text_contents("Market_Item_Info_prices_text", Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(e_item_info, "IteamPrice"), string.Empty));
		set_transform_text_contents("Market_Item_Info_nums_text", Boo.Lang.Runtime.RuntimeServices.op_Addition(e_Item_Info.buyItemNums, string.Empty));
		Market_Buy_Btn e_buy_btn = (Market_Buy_Btn)(((UnityEngine.Component)Market_Item_Info.Find("Market_Item_Info_sure")).GetComponent("Market_Buy_Btn"
	));
		// The confirm button's ItemId receives the quantity, 1 here, not an item identifier.
		e_buy_btn.ItemId = e_Item_Info.buyItemNums;
	}
	/// <summary>
	/// Looks name_s up below this object's own transform, whereas set_transform_text_contents looks
	/// below Market_Item_Info. Both expect the child and its TextMesh to exist.
	/// </summary>
	public virtual void set_gameobject_text_contents(string name_s, string text_s)
	{
		UnityEngine.TextMesh e_txt_mesh = null;
		e_txt_mesh = (UnityEngine.TextMesh)(((UnityEngine.Component)((UnityEngine.Component)this).transform.Find(name_s)).GetComponent(typeof(UnityEngine.TextMesh))
	);
		e_txt_mesh.text = text_s;
	}
	public virtual void set_transform_text_contents(string name_s, string text_s)
	{
		UnityEngine.TextMesh e_txt_mesh = null;
		e_txt_mesh = (UnityEngine.TextMesh)(((UnityEngine.Component)Market_Item_Info.Find(name_s)).GetComponent(typeof(UnityEngine.TextMesh)));
		e_txt_mesh.text = text_s;
	}
	public virtual void HxMarket_Type_Button(int num, bool flag)
	{
		// Both states use SpriteX 417. SpriteY 64 is used for the selected button and 115 for the
		// others.
		The_2D_Tile_Sprite_MeshUV e_Sprite = (The_2D_Tile_Sprite_MeshUV)(((UnityEngine.Component)Type_button_trans[num]).GetComponent("The_2D_Tile_Sprite_MeshUV"));
		if(flag)
		{
			e_Sprite.SpriteX = (float)417;
			e_Sprite.SpriteY = (float)64;
		}
		else
		{
			e_Sprite.SpriteX = (float)417;
			e_Sprite.SpriteY = (float)115;
		}
		e_Sprite.set_mesh_uv();
	}
	public virtual void Main()
	{
	}
}
