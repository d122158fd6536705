using System;
using haxe.lang;

/// <summary>
/// The gift frame's tabs (0 Toy, 1 Market, 2 RechargePackage, 3 Vip, 4 Recharge): each page opens
/// inside the frame, which marks its tab at once.
/// </summary>
public class HxGiftCommon : HxTabHub<HxGiftCommon>
{
	public HxGiftCommon()
	{
		this.pages = new string[][] {
			new string[] { "Toy", "UIToy" }, new string[] { "Market", "UIMarket" }, new string[] { "RechargePackage", "UIRechargePackage" },
			new string[] { "Vip", "UIVip" }, new string[] { "Recharge", "UIRecharge" },
		};
		this.window = HxWinIds.WIN_GiftCommon;
		this.from = "HxGiftCommon";
		this.node = "GiftCommon";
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

	public override void page(int mark)
	{
		if (this.current != mark)
		{
			base.page(mark);
			this.select();
		}
	}
}
