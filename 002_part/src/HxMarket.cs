using System;
using haxe.lang;

/// <summary>
/// The market (tab 1 of the gift frame): the goods of the market table, all or by type (Hots,
/// Groceries, Drugs), each at its item's gold price; an item's details; buying a number of one
/// from the server.
/// </summary>
public class HxMarket : HxModule<HxMarket>
{
	/// <summary>The item whose details are on show (its buy panel buys it).</summary>
	public string selected;

	public HxMarket()
	{
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "Market", things, param);
	}

	public virtual void MenuOpen()
	{
		HxGiftCommon.instance().page(1);
		HxCreate.open(this, HxWinIds.WIN_Market);
	}

	public virtual void UICreated(object mark)
	{
		DynamicObject init = new DynamicObject();
		Reflect.setField(init, "GoodsList", this.goods("All"));
		this.output("HxMarketInit", "Init", init);
		this.output("HxMarketShowClose", "Show", null);
	}

	/// <summary>
	/// The goods of a type ("All", "Hots" or the table's type), as the list shows them.
	/// </summary>
	public virtual global::Array<object> goods(string type)
	{
		global::Array<object> list = new global::Array<object>();
		foreach (object row in HxDataManager.instance().read("market", null, null))
		{
			if (type == "All" || (type == "Hots" ? Runtime.toInt(Reflect.field(row, "hot")) == 1 : Runtime.eq(Reflect.field(row, "type"), type)))
			{
				object item = HxDataManager.instance().getItemSO(Std.@string(Reflect.field(row, "id")));
				DynamicObject one = this.info(item);
				Reflect.setField(one, "IteamName", Reflect.field(item, "name"));
				Reflect.setField(one, "IteamNameColor", HxConstant.getEColorbyIndex(Runtime.toInt(Reflect.field(item, "quality"))));
				Reflect.setField(one, "ItemId", Reflect.field(item, "id"));
				list.push(one);
			}
		}
		return list;
	}

	DynamicObject info(object item)
	{
		DynamicObject one = new DynamicObject();
		Reflect.setField(one, "point", haxe.Json.parse(Std.@string(Reflect.field(item, "goodPoint"))));
		Reflect.setField(one, "Level", Runtime.toInt(Reflect.field(item, "level")));
		Reflect.setField(one, "IteamPrice", Runtime.toInt(Reflect.field(item, "goldPrice")));
		return one;
	}

	/// <summary>
	/// UIMarket: a type's list, QuickBuy (one) or CheckInfo (the details) of an item, Hide;
	/// UIMarketInfo/Buy (the number) buys the item on show.
	/// </summary>
	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		if (Runtime.eq(Reflect.field(v, "EventFrom"), "UIMarketInfo"))
		{
			if (things == "Buy")
			{
				this.buy(this.selected, Runtime.toInt(param));
			}
			return;
		}
		switch (things)
		{
			case "All":
			case "Hots":
			case "Groceries":
			case "Drugs":
				this.output("HxMarketInit", things, this.goods(things));
				break;
			case "QuickBuy":
				this.buy(Std.@string(param), 1);
				break;
			case "CheckInfo":
				object item = HxDataManager.instance().getItemSO(Std.@string(param));
				if (item != null)
				{
					this.selected = Std.@string(param);
					DynamicObject one = this.info(item);
					Reflect.setField(one, "Content", Std.@string(Reflect.field(item, "desc")));
					this.output("HxMarketInit", "MarketInfo", one);
				}
				break;
			case "Hide":
				this.output("HxMarketShowClose", "Hide", null);
				HxGiftCommon.instance().closed(1);
				break;
		}
	}

	public virtual void buy(string id, int num)
	{
		HxMessageManager.send(HxMessageCode.MARKET_BUY, "{\"id\":" + haxe.Json.stringify(id) + ",\"num\":" + num + "}");
	}

	/// <summary>
	/// {purse, rewardsResult}: the goods go to the bag, with their tip; a failure gives the shop's
	/// notice.
	/// </summary>
	public virtual void Dbuy(object v)
	{
		if (!HxMessageManager.ok(v, true))
		{
			return;
		}
		object content = Reflect.field(v, "content");
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		HxRewardsResult result = new HxRewardsResult();
		result.setRewards(Reflect.field(content, "rewardsResult"));
		result.Deal(default(Null<int>));
	}
}
