using haxe.lang;

/// <summary>
/// The description tip of a goods stack (node "DesInstruct", on_HxDesInstructAccept "Operate").
/// </summary>
public class HxDes : haxe.lang.HxObject
{
	/// <summary>
	/// {Type "Tool", Side, Tips: {Name, Quality (colour name), Desc, Map, Amount, SellPrice}}.
	/// </summary>
	public static void CreateTips(object goods, Null<int> mark, string side)
	{
		Hx_Goods_Goods g = goods as Hx_Goods_Goods;
		if (g == null)
		{
			return;
		}

		DynamicObject tips = new DynamicObject();
		Reflect.setField(tips, "Name", g.getName());
		Reflect.setField(tips, "Quality", HxConstant.getEColorbyIndex(g.getQuality()));
		Reflect.setField(tips, "Desc", g.getDes() + ( g.getDes_from_where() == "" ? "" : "\n" + g.getDes_from_where() ));
		Reflect.setField(tips, "Map", g.getPoint());
		Reflect.setField(tips, "Amount", g.getAmount());
		Reflect.setField(tips, "SellPrice", g.getSellPrice());
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "Type", "Tool");
		Reflect.setField(param, "Side", side ?? "Left");
		Reflect.setField(param, "Tips", tips);
		HxMain.output("HxDesInstructAccept", "DesInstruct", "Operate", param);
	}
}
