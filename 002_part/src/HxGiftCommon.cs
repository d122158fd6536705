using System;
using haxe.lang;

/// <summary>
/// The gift frame's tabs (0 Toy, 1 Market, 2 RechargePackage, 3 Vip, 4 Recharge): each page opens
/// inside the frame. A page that opens opens the frame when it is closed, hides the page on show,
/// and has the frame mark its tab; the frame's close button hides the page on show (closed).
/// </summary>
public class HxGiftCommon : haxe.lang.HxObject
{
	public static HxGiftCommon m_instance;

	/// <summary>Each tab's EventNode and EventFrom, for its Hide.</summary>
	static readonly string[][] Pages = {
		new string[] { "Toy", "UIToy" }, new string[] { "Market", "UIMarket" }, new string[] { "RechargePackage", "UIRechargePackage" },
		new string[] { "Vip", "UIVip" }, new string[] { "Recharge", "UIRecharge" },
	};

	/// <summary>The logic run this state belongs to.</summary>
	public HxMain root;

	/// <summary>The tab on show, -1 while the frame is closed.</summary>
	public int current = -1;

	public HxGiftCommon()
	{
	}

	public static HxGiftCommon instance()
	{
		if (HxGiftCommon.m_instance == null || HxGiftCommon.m_instance.root != HxMain.root)
		{
			HxGiftCommon.m_instance = new HxGiftCommon();
			HxGiftCommon.m_instance.root = HxMain.root;
		}
		return HxGiftCommon.m_instance;
	}

	/// <summary>Menu/UIGiftCommon: the frame on its first tab.</summary>
	public virtual void MenuOpen()
	{
		this.toyOpen();
	}

	public virtual void toyOpen()
	{
		this.page(0);
		HxToy.instance().toyInit();
	}

	/// <summary>
	/// Tab mark is opening: the frame opens (or the page on show hides), and marks the tab.
	/// </summary>
	public virtual void page(int mark)
	{
		if (this.current == mark)
		{
			return;
		}
		if (this.current < 0)
		{
			HxCreate.open(null, HxWinIds.WIN_GiftCommon);
		}
		else
		{
			string[] old = Pages[this.current];
			HxMain.root.event_in(HxMain.evt(old[1], old[0], "Hide", null));
		}
		this.current = mark;
		HxMain.output("HxGiftCommon", "GiftCommon", "Select", mark);
	}

	/// <summary>A page hid: when it was the one on show, the frame closed with it.</summary>
	public virtual void closed(int mark)
	{
		if (this.current == mark)
		{
			this.current = -1;
		}
	}
}
