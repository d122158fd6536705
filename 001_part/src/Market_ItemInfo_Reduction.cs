/*
 * Handles the minus button of the market item-info panel. On release it fetches the
 * Market_Item_Info_Show_Close component that holds the quantity and unit price, then lowers the
 * quantity by one, never below 1. It then rewrites the quantity text and the total-price text and
 * copies the quantity into the confirm button's ItemId, so a later "Buy" sends it.
 */
using UnityEngine;
using System;
using haxe.lang;
using Boo;
using Boo.Lang.Runtime;

[Serializable]
public class Market_ItemInfo_Reduction : MonoBehaviour
{
	private Market_Item_Info_Show_Close market_item_info = null;
	public Transform Market_Item_Info_T = null;
	public Transform Market_Item_Info_sure_T = null;
	public Transform Market_Item_Info_nums_text_T = null;
	public Transform Market_Item_Info_prices_text_T = null;
	public virtual void on_release()
	{
		market_item_info = (Market_Item_Info_Show_Close)(Market_Item_Info_T.GetComponent("Market_Item_Info_Show_Close"));
		pill_count();
	}
	public virtual void pill_count()
	{
		// Example: at quantity 1 the decrement gives 0 and the floor restores 1, so the shown
		// total never drops below one unit price.
		market_item_info.buyItemNums = market_item_info.buyItemNums - (int)1;
		if(market_item_info.buyItemNums <= (int)1)
		{
			market_item_info.buyItemNums = (int)1;
		}
		set_gameobject_text_contents(Market_Item_Info_nums_text_T, Boo.Lang.Runtime.RuntimeServices.op_Addition(market_item_info.buyItemNums, string.Empty));
		set_gameobject_text_contents(Market_Item_Info_prices_text_T, Boo.Lang.Runtime.RuntimeServices.op_Addition(market_item_info.buyItemNums * market_item_info
	.buyItemPrice, string.Empty));
		Market_Buy_Btn e_buy_btn = (Market_Buy_Btn)(Market_Item_Info_sure_T.GetComponent("Market_Buy_Btn"));
		e_buy_btn.ItemId = market_item_info.buyItemNums;
	}
	public virtual void set_gameobject_text_contents(Transform name_s, string text_s)
	{
		UnityEngine.TextMesh e_txt_mesh = null;
		e_txt_mesh = (UnityEngine.TextMesh)(((UnityEngine.Component)name_s).GetComponent(typeof(UnityEngine.TextMesh)));
		e_txt_mesh.text = text_s;
	}
	public virtual void Main()
	{
	}
}
