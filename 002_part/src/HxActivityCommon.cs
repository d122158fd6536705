using System;
using haxe.lang;

/// <summary>
/// The activity hub's tabs (0 ServicePacks, 1 Activity, 2 Daily, 3 MoneyTree, 4 LimitActivity,
/// 5 DiscountShop, 6 GroupBuy, 7 PointHero): a page that opens inside it opens the hub when it is
/// closed, hides the page on show, and has the hub mark its tab once the page is built.
/// </summary>
public class HxActivityCommon : haxe.lang.HxObject
{
	public static HxActivityCommon m_instance;

	/// <summary>Each tab's EventNode and EventFrom, for its Hide.</summary>
	static readonly string[][] Pages = {
		new string[] { "ServicePacks", "UIServicePacks" }, new string[] { "Activity", "UIActivity" }, new string[] { "Daily", "UIDaily" },
		new string[] { "MoneyTree", "UIMoneyTree" }, new string[] { "LimitActivity", "UILimitActivity" }, new string[] { "DiscountShop", "UIDiscountShop" },
		new string[] { "GroupBuy", "UIGroupBuy" }, new string[] { "PointHero", "UIPointHero" },
	};

	public HxMain root;

	/// <summary>The tab on show, -1 while the hub is closed.</summary>
	public int current = -1;

	public HxActivityCommon()
	{
	}

	public static HxActivityCommon instance()
	{
		if (HxActivityCommon.m_instance == null || HxActivityCommon.m_instance.root != HxMain.root)
		{
			HxActivityCommon.m_instance = new HxActivityCommon();
			HxActivityCommon.m_instance.root = HxMain.root;
		}
		return HxActivityCommon.m_instance;
	}

	/// <summary>Menu/UIActivityCommon: the hub on its everyday activities.</summary>
	public virtual void MenuOpen()
	{
		HxActivity.instance().MenuOpen();
	}

	/// <summary>Tab mark is opening: the hub opens (or the page on show hides).</summary>
	public virtual void page(int mark)
	{
		if (this.current == mark)
		{
			return;
		}
		if (this.current < 0)
		{
			HxCreate.open(null, HxWinIds.WIN_ActivityCommon);
		}
		else
		{
			string[] old = Pages[this.current];
			HxMain.root.event_in(HxMain.evt(old[1], old[0], this.current == 5 ? "hide" : "Hide", null));
		}
		this.current = mark;
	}

	/// <summary>The page on show is built: the hub marks its tab.</summary>
	public virtual void select()
	{
		HxMain.output("HxActivityCommon", "ActivityCommon", "Select", this.current);
	}

	/// <summary>A page hid: when it was the one on show, the hub closed with it.</summary>
	public virtual void closed(int mark)
	{
		if (this.current == mark)
		{
			this.current = -1;
		}
	}
}
