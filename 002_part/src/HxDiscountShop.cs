using System;
using haxe.lang;

/// <summary>
/// The discount shop (tab 5 of the activity hub): today's discounted goods from the server, an
/// item's details, and buying a number of one at its new price.
/// </summary>
public class HxDiscountShop : HxModule<HxDiscountShop>
{
	public bool isOpen;

	/// <summary>Today's goods as the server sent them, and the one whose details are on show.</summary>
	public global::Array goods = new global::Array<object>();
	public string selected;

	public HxDiscountShop()
	{
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "DiscountShop", things, param);
	}

	public virtual void MenuOpen()
	{
		HxActivityCommon.instance().page(5);
		HxMessageManager.send(HxMessageCode.DISCOUNT_LIST, null);
	}

	/// <summary>{goods}: the window opens with them, or the open one shows them.</summary>
	public virtual void DdiscountList(object v)
	{
		if (!HxMessageManager.ok(v, true))
		{
			return;
		}
		this.goods = (global::Array)Reflect.field(Reflect.field(v, "content"), "goods");
		if (this.isOpen)
		{
			this.output("HxDiscountShopInit", "refresh", this.list());
			return;
		}
		this.isOpen = true;
		HxCreate.open(this, HxWinIds.WIN_DiscountShop);
	}

	public virtual void UICreated(object mark)
	{
		this.output("HxDiscountShopInit", "init", this.list());
		this.output("HxDiscountShopShowHide", "show", null);
		HxActivityCommon.instance().select();
		HxTimer.Register(this);
	}

	/// <summary>
	/// Each second while open: the goods' times left count down (-1, every day, stays), shown on
	/// their tiles in the list's order.
	/// </summary>
	public virtual void TimeRunning(int seconds)
	{
		if (!this.isOpen)
		{
			HxTimer.Release(this);
			return;
		}
		global::Array<object> times = new global::Array<object>();
		foreach (object one in this.goods)
		{
			int left = Runtime.toInt(Reflect.field(one, "lefttime"));
			if (seconds > 0 && left > 0)
			{
				Reflect.setField(one, "lefttime", --left);
			}
			times.push(left < 0 ? "永久" : HxDiscountShop.clock(left));
		}
		this.output("HxDiscountShopInit", "timerefresh", times);
	}

	static string clock(int seconds)
	{
		TimeSpan t = TimeSpan.FromSeconds(System.Math.Max(0, seconds));
		return ((int)t.TotalHours).ToString("00") + ":" + t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00");
	}

	/// <summary>{GoodList}, each with its item's picture, name and colour.</summary>
	DynamicObject list()
	{
		global::Array<object> list = new global::Array<object>();
		foreach (object one in this.goods)
		{
			object item = HxDataManager.instance().getItemSO(Std.@string(Reflect.field(one, "item")));
			DynamicObject good = new DynamicObject();
			Reflect.setField(good, "id", Reflect.field(one, "id"));
			Reflect.setField(good, "point", haxe.Json.parse(Std.@string(Reflect.field(item, "goodPoint"))));
			Reflect.setField(good, "name", Reflect.field(item, "name"));
			Reflect.setField(good, "nameColor", HxConstant.getEColorbyIndex(Runtime.toInt(Reflect.field(item, "quality"))));
			foreach (string key in new string[] { "oldprice", "newprice", "num" })
			{
				Reflect.setField(good, key, Runtime.toInt(Reflect.field(one, key)));
			}
			int left = Runtime.toInt(Reflect.field(one, "lefttime"));
			Reflect.setField(good, "lefttime", left < 0 ? (object)-1 : HxDiscountShop.clock(left));
			Reflect.setField(good, "isshow", 1);
			list.push(good);
		}
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "GoodList", list);
		return param;
	}

	/// <summary>
	/// UIDiscountShop: buyPage or showTips (an id) shows its details; hide (the hub sends it lower-case).
	/// UIDiscountInfo/buy (the
	/// number) buys the one on show.
	/// </summary>
	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		object param = Reflect.field(v, "EventParam");
		if (Runtime.eq(things, "buyPage") || Runtime.eq(things, "showTips"))
		{
			object one = this.goods.__get(HxArraySort.GetArrayIndex(this.goods, param, "id"));
			if (one != null)
			{
				this.selected = Std.@string(param);
				object item = HxDataManager.instance().getItemSO(Std.@string(Reflect.field(one, "item")));
				DynamicObject info = new DynamicObject();
				Reflect.setField(info, "point", haxe.Json.parse(Std.@string(Reflect.field(item, "goodPoint"))));
				Reflect.setField(info, "Content", Std.@string(Reflect.field(item, "desc")));
				Reflect.setField(info, "IteamPrice", Runtime.toInt(Reflect.field(one, "newprice")));
				this.output("HxDiscountShopInit", "discountInfo", info);
			}
		}
		else if (Runtime.eq(things, "buy"))
		{
			HxMessageManager.send(HxMessageCode.DISCOUNT_BUY, "{\"id\":" + haxe.Json.stringify(this.selected) + ",\"num\":" + Runtime.toInt(param) + "}");
		}
		else if (Runtime.eq(things, "Hide") || Runtime.eq(things, "hide"))
		{
			this.isOpen = false;
			this.output("HxDiscountShopShowHide", "hide", null);
			HxActivityCommon.instance().closed(5);
		}
	}

	/// <summary>{purse, rewardsResult, goods}.</summary>
	public virtual void Dbuy(object v)
	{
		HxMarket.instance().Dbuy(v);
		if (Runtime.eq(Reflect.field(v, "code"), 0))
		{
			this.goods = (global::Array)Reflect.field(Reflect.field(v, "content"), "goods");
			this.output("HxDiscountShopInit", "refresh", this.list());
		}
	}
}
