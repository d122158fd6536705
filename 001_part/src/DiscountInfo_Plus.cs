/*
 * Raises the purchase quantity on the discount item info panel by one, capped at 99. It then
 * copies the new count to the quantity and total-price labels and to the confirm button's
 * ItemNums. The count lives on the panel's DiscountInfo_Show_Close, which is looked up by name on
 * every release.
 */
using System;
using Boo.Lang.Runtime;
[System.SerializableAttribute()]
public class DiscountInfo_Plus : UnityEngine.MonoBehaviour
{
	private DiscountInfo_Show_Close DiscountStores_item_info;
	
	public UnityEngine.Transform DiscountStores_Item_Info_T;
	
	public DiscountInfo_Plus()
	{
	}
	
	public virtual void  on_release()
	{
		this.DiscountStores_item_info = ((DiscountInfo_Show_Close) ((UnityEngine.GameObject) UnityEngine.GameObject.Find("DiscountStores_Item_Info")).GetComponent("DiscountInfo_Show_Close"));
		this.pill_count();
	}
	
	public virtual void  pill_count()
	{
		this.DiscountStores_item_info.buyItemNums = this.DiscountStores_item_info.buyItemNums + 1;
		// Example: 98 becomes 99; 99 becomes 100 and is clamped back to 99.
		if (this.DiscountStores_item_info.buyItemNums >= 99)
		{
			this.DiscountStores_item_info.buyItemNums = 99;
		}
		this.set_gameobject_text_contents("DiscountStores_Item_Info_nums_text", RuntimeServices.op_Addition(this.DiscountStores_item_info.buyItemNums, ""));
		// Total equals count times unit price, both ints: 3 × 50 shows 150.
		this.set_gameobject_text_contents("DiscountStores_Item_Info_prices_text", RuntimeServices.op_Addition(this.DiscountStores_item_info.buyItemNums * this.DiscountStores_item_info.buyItemPrice, ""));
		DiscountStores_Click_Event sureScript = ((DiscountStores_Click_Event) ((UnityEngine.GameObject) UnityEngine.GameObject.Find("DiscountStores_Item_Info_sure")).GetComponent("DiscountStores_Click_Event"));
		// Keeping ItemNums in step means a later buy sends the quantity shown on screen.
		sureScript.ItemNums = this.DiscountStores_item_info.buyItemNums;
	}
	
	public virtual void  set_gameobject_text_contents(System.String name_s, System.String text_s)
	{
		UnityEngine.TextMesh text_u = null;
		// GameObject.Find searches the active scene objects by name; if no object matches it
		// returns null and the GetComponent call throws.
		text_u = ((UnityEngine.TextMesh) ((UnityEngine.GameObject) UnityEngine.GameObject.Find(name_s)).GetComponent(typeof(UnityEngine.TextMesh)));
		text_u.text = text_s;
	}
	
	public virtual void  Main()
	{
	}
}
