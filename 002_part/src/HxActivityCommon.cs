using System;
using haxe.lang;

/// <summary>
/// The activity hub's tabs (0 ServicePacks, 1 Activity, 2 Daily, 3 MoneyTree, 4 LimitActivity,
/// 5 DiscountShop, 6 GroupBuy, 7 PointHero): a page that opens inside it opens the hub when it is
/// closed, hides the page on show, and has the hub mark its tab once the page is built.
/// </summary>
public class HxActivityCommon : HxTabHub<HxActivityCommon>
{
	public HxActivityCommon()
	{
		this.pages = new string[][] {
			new string[] { "ServicePacks", "UIServicePacks" }, new string[] { "Activity", "UIActivity" }, new string[] { "Daily", "UIDaily" },
			new string[] { "MoneyTree", "UIMoneyTree" }, new string[] { "LimitActivity", "UILimitActivity" }, new string[] { "DiscountShop", "UIDiscountShop", "hide" },
			new string[] { "GroupBuy", "UIGroupBuy" }, new string[] { "PointHero", "UIPointHero" },
		};
		this.window = HxWinIds.WIN_ActivityCommon;
		this.from = "HxActivityCommon";
		this.node = "ActivityCommon";
	}

	/// <summary>Menu/UIActivityCommon: the hub on its everyday activities.</summary>
	public virtual void MenuOpen()
	{
		HxActivity.instance().MenuOpen();
	}

	/// <summary>
	/// A page's MenuOpen: unless the page is open or on show, the hub goes to its tab and the page's
	/// window opens.
	/// </summary>
	public virtual void open(object module, bool isOpen, int mark, int window)
	{
		if (isOpen || this.current == mark)
		{
			return;
		}
		this.page(mark);
		HxCreate.open(module, window);
	}

	/// <summary>A page's window is built: it shows, the hub marks its tab and the page asks the server for its data.</summary>
	public virtual void shown(string from, string node, string show, string code)
	{
		HxMain.output(from, node, show, null);
		this.select();
		HxMessageManager.send(code, null);
	}
}
