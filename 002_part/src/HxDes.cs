using haxe.lang;

/// <summary>
/// The description pop-up of a goods stack (window WIN_GameDes, then on_HxGameDes "SetDesData").
/// </summary>
public class HxDes : haxe.lang.HxObject
{
	public static HxDes m_instance;

	public static HxDes instance()
	{
		if (HxDes.m_instance == null)
		{
			HxDes.m_instance = new HxDes();
		}
		return HxDes.m_instance;
	}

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
		HxCreate.open(HxDes.instance(), HxWinIds.WIN_GameDes, param);
	}

	/// <summary>
	/// The pop-up is up: it shows the tips it was opened with.
	/// </summary>
	public virtual void UICreated(object mark)
	{
		HxMain.output("HxGameDes", "DesInstruct", "SetDesData", Reflect.field(mark, "Param"));
	}
}
