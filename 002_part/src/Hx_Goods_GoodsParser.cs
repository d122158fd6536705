/// <summary>
/// Goods from the item table.
/// </summary>
public class Hx_Goods_GoodsParser : haxe.lang.HxObject
{
	/// <summary>
	/// A stack of the item with the role's amount of it (0 when none).
	/// </summary>
	public static Hx_Goods_Goods GetGoods(string protoId)
	{
		return new Hx_Goods_Goods(protoId, HxDataManager.instance().getItemSO(protoId), HxBagControl.instance().getAmount(protoId));
	}
}
