using System;
using haxe.lang;

/// <summary>
/// The zodiac (node ManageUI): its window of the twelve animals, whose draw the window asks the
/// server itself (Twelve_Animals_Php); an animal's prop shows its description, and the window closes.
/// </summary>
public class HxZodiac : haxe.lang.HxObject
{
	public static HxZodiac m_instance;

	public HxMain root;

	bool open;

	public HxZodiac()
	{
	}

	public static HxZodiac instance()
	{
		if (HxZodiac.m_instance == null || HxZodiac.m_instance.root != HxMain.root)
		{
			HxZodiac.m_instance = new HxZodiac();
			HxZodiac.m_instance.root = HxMain.root;
		}
		return HxZodiac.m_instance;
	}

	public virtual void MenuOpen()
	{
		if (this.open)
		{
			return;
		}
		HxCreate.open(this, HxWinIds.WIN_Zodiac);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		HxMain.output("HxZodiacShowClose", "ManageUI", "Show", null);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (things == "Des")
		{
			HxDes.CreateTips(Hx_Goods_GoodsParser.GetGoods(Std.@string(Reflect.field(v, "EventParam"))), default(Null<int>), default(string));
		}
		else if (things == "Hide" && this.open)
		{
			this.open = false;
			HxMain.output("HxZodiacShowClose", "ManageUI", "Hide", null);
		}
	}
}
