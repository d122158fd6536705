/*
 * Drives the boat window and its tips from view events and server replies. event_in routes each
 * event by its EventFrom and EventThingsName, either to a tip in the view or to a
 * HxMessageManager.send request. The D-prefixed handlers take the replies through take, which
 * refreshes the purse and keeps the latest boat, then build view data with at and shown. Fields
 * carry state from a request to its reply: location names the industry, choice holds an offer
 * while the gold tip is up, and refreshing and robbing serve the plunder page.
 */
using System;
using haxe.lang;

/// <summary>
/// The black-market boat: its five industries, bought with copper, each run by the manager on one
/// of four offers until its time is up (or sped up for gold), then harvested. Spending gold (a
/// better set of offers, an offer that costs gold, speeding up) is asked about first; the two
/// tips with a "don't ask again" hook stop asking once it is ticked. From the boat, the plunder page
/// robs other roles' running industries (the sea, its refresh, the log).
/// </summary>
public class HxBlackShop : haxe.lang.HxObject
{
	public static HxBlackShop m_instance;

	public HxMain root;

	/// <summary>The server's last boat: {industries, purse}.</summary>
	public object boat;

	bool open;
	/// <summary>The industry the manager, a tip or a purchase is about; the offer waiting for the gold-sales tip.</summary>
	int location;
	object choice;
	/// <summary>Ticked "don't ask again" on the refresh tip and the gold-sales tip.</summary>
	bool refreshHook, salesHook;
	/// <summary>The sea was asked for other boats; the row of the boat being robbed.</summary>
	bool refreshing;
	int robbing;

	public HxBlackShop()
	{
	}

	public static HxBlackShop instance()
	{
		// The singleton is rebuilt when HxMain.root changes, so the boat, the hooks and the open
		// flag all start fresh under a new root.
		if (HxBlackShop.m_instance == null || HxBlackShop.m_instance.root != HxMain.root)
		{
			HxBlackShop.m_instance = new HxBlackShop();
			HxBlackShop.m_instance.root = HxMain.root;
		}
		return HxBlackShop.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "BlackShop", things, param);
	}

	/// <summary>The menu's boat button opens the boat, and closes it when it is open.</summary>
	public virtual void MenuOpen()
	{
		// The open flag also gates replies: take returns null while it is false, so replies that
		// arrive with the window closed still update the purse and boat but show nothing, apart
		// from Dopen hiding its tip.
		if (this.open)
		{
			this.open = false;
			this.output("HxBlackShopShowClose", "Hide", null);
			return;
		}
		this.open = true;
		HxCreate.open(this, HxWinIds.WIN_MainBoat);
	}

	public virtual void UICreated(object mark)
	{
		this.output("HxBlackShopShowClose", "Show", null);
		// The boat is requested only once the window exists, so the reply has a view to fill.
		HxMessageManager.send(HxMessageCode.BOAT_INFO, HxMain.obj("location", 1));
	}

	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom")), things = Std.@string(Reflect.field(v, "EventThingsName"));
		object p = Reflect.field(v, "EventParam");
		if (from == "UIBlackShopIndustry")
		{
			// The industry view sends its location as the bare param; it is stored before
			// industry() runs so the later reply handler shows the same industry.
			this.location = Runtime.toInt(p);
			this.industry(things);
		}
		else if (from == "UIIndustry" && things == "SureBuy")
		{
			// The purchase confirmed on the industry tip goes for the location last set by an
			// industry event.
			HxMessageManager.send(HxMessageCode.BOAT_OPEN, HxMain.obj("location", this.location));
		}
		else if (from == "UIIndustry")
		{
			this.output("HxIndustryShowClose", "Hide", null);
		}
		else if (from == "UIManage" && things == "GoldRefresh")
		{
			// With the refresh hook ticked, the tip is skipped and the refresh request goes
			// straight out.
			if (this.refreshHook)
			{
				HxMessageManager.send(HxMessageCode.BOAT_REFRESH, HxMain.obj("location", this.location));
			}
			else
			{
				this.output("HxBlackShopTipShowClose", "GoldRefreshTip", "<s:0.042><c:ffffff>是否花费10钻石刷新更好的经营策略?");
			}
		}
		else if (from == "UIManage" && things == "Choose")
		{
			int gold = Runtime.toInt(Reflect.field(p, "gold"));
			// The offer is stored before the gold check, so it is ready either for an immediate
			// choose or for a later SureManage from the tip.
			this.choice = p;
			if (gold > 0 && !this.salesHook)
			{
				this.output("HxGoldSalesShowClose", "Show", "<s:0.042><c:ffffff>该经营策略需要花费" + gold + "钻石,是否经营?");
			}
			else
			{
				this.choose();
			}
		}
		else if (from == "UIManage" && things == "Hide")
		{
			this.output("HxManagementShowClose", "Hide", null);
		}
		else if (from == "UIBlackShopTip" && things == "GoldRefresh")
		{
			// The tip's param is its "don't ask again" box; only a value equal to true sets the
			// hook, after which GoldRefresh skips the tip.
			this.refreshHook = Runtime.eq(p, true);
			HxMessageManager.send(HxMessageCode.BOAT_REFRESH, HxMain.obj("location", this.location));
		}
		else if (from == "UIBlackShopTip" && things == "UpSpeed")
		{
			HxMessageManager.send(HxMessageCode.BOAT_SPEED, HxMain.obj("location", this.location));
		}
		else if (from == "UIGoldSales" && things == "SureManage" && this.choice != null)
		{
			// The extra choice check drops a SureManage that arrives with no offer waiting, since
			// choose reads its fields.
			this.salesHook = Runtime.eq(p, true);
			this.choose();
		}
		else if (from == "UIBlackShopPlunder" && (things == "Show" || things == "Refresh"))
		{
			// Kept for Dsea, which names its output Refresh or onBlackShopPlunder by this flag.
			this.refreshing = things == "Refresh";
			HxMessageManager.send(this.refreshing ? HxMessageCode.SEA_REFRESH : HxMessageCode.SEA_INFO, HxMain.obj("location", 0));
		}
		else if (from == "UIBlackShopPlunder" && things == "PlunderOther")
		{
			// The row is kept for Dplunder, which reports it back to the view; only indId and num
			// go to the server.
			this.robbing = Runtime.toInt(Reflect.field(p, "num"));
			HxMessageManager.send(HxMessageCode.PLUNDER, HxMain.obj("location", 0, "indId", Runtime.toInt(Reflect.field(p, "indId")), "num", this.robbing));
		}
	}

	void choose()
	{
		// The location comes from the offer itself, so the later Dchoose shows the industry the
		// offer belongs to.
		this.location = Runtime.toInt(Reflect.field(this.choice, "location"));
		HxMessageManager.send(HxMessageCode.BOAT_CHOOSE, HxMain.obj("location", this.location, "index", Runtime.toInt(Reflect.field(this.choice, "locInd"))));
		// Cleared so a repeated SureManage finds no offer and does nothing.
		this.choice = null;
	}

	void industry(string things)
	{
		// Every action reads the last boat received; with no boat, or a location outside the list,
		// nothing happens.
		object ind = HxBlackShop.at(this.boat, this.location);
		if (ind == null)
		{
			return;
		}
		if (things == "Open" && HxRoleUser.instance().getLevel() < Runtime.toInt(Reflect.field(ind, "level")))
		{
			HxMessageManager.Notice(Std.@string(Reflect.field(ind, "level")) + "级开启" + Std.@string(Reflect.field(ind, "name")) + "产业", default(string));
		}
		else if (things == "Open")
		{
			this.output("HxBlackShopIndustry", "Open", "<s:0.042><c:ffffff>是否花费" + Std.@string(Reflect.field(ind, "open")) + "贝里开启" + Std.@string(Reflect.field(ind, "name")) + "产业?");
		}
		else if (things == "ManageShow")
		{
			HxMessageManager.send(HxMessageCode.BOAT_OFFERS, HxMain.obj("location", this.location));
		}
		else if (things == "UpSpeed")
		{
			// The price rounds up: a time of 900000 gives 1.5, shown as 2; a time of 0 gives 0.
			int gold = (int)System.Math.Ceiling(Runtime.toDouble(Reflect.field(ind, "time")) / 600000);
			this.output("HxBlackShopTipShowClose", "UpSpeedTip", "<s:0.042><c:ffffff>是否花费" + gold + "钻石立即完成经营?");
		}
		else if (things == "Gain")
		{
			HxMessageManager.send(HxMessageCode.BOAT_GAIN, HxMain.obj("location", this.location));
		}
	}

	static object at(object boat, int location)
	{
		object list = boat == null ? null : Reflect.field(boat, "industries");
		// Locations are 1-based: location 1 reads index 0, and 0 or a value past the list's length
		// gives null.
		return location < 1 || location > HxArray.getLength(list) ? null : HxArray.getChildByIndex(list, location - 1);
	}

	/// <summary>An industry as its view reads it.</summary>
	static DynamicObject shown(object ind)
	{
		int state = Runtime.toInt(Reflect.field(ind, "state"));
		DynamicObject o = new DynamicObject();
		Reflect.setField(o, "location", Runtime.toInt(Reflect.field(ind, "location")));
		Reflect.setField(o, "state", state);
		Reflect.setField(o, "time", Runtime.toDouble(Reflect.field(ind, "time")));
		Reflect.setField(o, "data", "产出" + Std.@string(Reflect.field(ind, "amount")) + Std.@string(Reflect.field(ind, "name")));
		Reflect.setField(o, "icon", Reflect.field(ind, "icon"));
		Reflect.setField(o, "color", Std.@string(Reflect.field(ind, "color")));
		// Grey marks an industry whose level is above the role's, the same test industry() uses to
		// refuse opening it.
		Reflect.setField(o, "isGray", HxRoleUser.instance().getLevel() < Runtime.toInt(Reflect.field(ind, "level")));
		Reflect.setField(o, "robCount", Runtime.toInt(Reflect.field(ind, "robCount")));
		return o;
	}

	/// <summary>A boat reply: the purse, the boat kept; the content, or null after the server's notice.</summary>
	object take(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return null;
		}
		object content = Reflect.field(v, "content");
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		// The boat is replaced only by replies that carry industries, so an offers or plunder
		// reply leaves the last boat for at and shown to read.
		if (Reflect.field(content, "industries") != null)
		{
			this.boat = content;
		}
		// Purse and boat are taken whatever the window's state; only the returned content depends
		// on it.
		return this.open ? content : null;
	}

	public virtual void Dboat(object v)
	{
		if (this.take(v) != null)
		{
			global::Array<object> list = new global::Array<object>();
			// Always five entries, locations 1 to 5 in order, read from the boat take just stored.
			for (int i = 1; i <= 5; i++)
			{
				list.push(HxBlackShop.shown(HxBlackShop.at(this.boat, i)));
			}
			DynamicObject p = new DynamicObject();
			Reflect.setField(p, "data", list);
			this.output("HxBlackShopIndustry", "onBlackShopIndustry", p);
		}
	}

	public virtual void Dopen(object v)
	{
		object content = this.take(v);
		// A failed reply, or one while closed, hides the purchase tip; success shows the bought
		// industry from the new boat.
		this.output("HxIndustryShowClose", content == null ? "Hide" : "SureBuy", content == null ? null : HxBlackShop.shown(HxBlackShop.at(this.boat, this.location)));
	}

	public virtual void Doffers(object v)
	{
		object content = this.take(v);
		if (content == null)
		{
			return;
		}
		global::Array<object> offers = new global::Array<object>();
		object given = Reflect.field(content, "offers");
		for (int i = 0; i < HxArray.getLength(given); i++)
		{
			object o = HxArray.getChildByIndex(given, i);
			DynamicObject offer = new DynamicObject();
			Reflect.setField(offer, "gold", Runtime.toInt(Reflect.field(o, "gold")));
			// The server's minutes become the view's time; X steps 64 per offer, so the third
			// offer (i = 2) sits at 128.
			Reflect.setField(offer, "time", Runtime.toInt(Reflect.field(o, "minutes")));
			Reflect.setField(offer, "content", ColorFont.getColorTextByQuality(Std.@string(Reflect.field(o, "color")), Std.@string(Reflect.field(o, "amount")) + Std.@string(Reflect.field(o, "name"))));
			DynamicObject point = new DynamicObject();
			Reflect.setField(point, "X", 64 * i);
			Reflect.setField(point, "Y", 0);
			Reflect.setField(offer, "point", point);
			offers.push(offer);
		}
		DynamicObject p = new DynamicObject();
		Reflect.setField(p, "location", Runtime.toInt(Reflect.field(content, "location")));
		Reflect.setField(p, "data", offers);
		// A reply carrying a purse is taken as a gold refresh and goes to the refresh view; one
		// without is the first showing of the offers.
		if (Reflect.field(content, "purse") == null)
		{
			this.output("HxBlackShopIndustry", "ManageShow", p);
		}
		else
		{
			this.output("HxManagementRefresh", "GoldRefresh", p);
		}
	}

	public virtual void Dchoose(object v)
	{
		if (this.take(v) != null)
		{
			this.output("HxManagementChoosed", "Choose", HxBlackShop.shown(HxBlackShop.at(this.boat, this.location)));
		}
	}

	public virtual void Dspeed(object v)
	{
		if (this.take(v) != null)
		{
			this.output("HxBlackShopIndustry", "UpSpeed", HxBlackShop.shown(HxBlackShop.at(this.boat, this.location)));
		}
	}

	public virtual void Dgain(object v)
	{
		object content = this.take(v);
		if (content != null)
		{
			this.output("HxBlackShopIndustry", "Gain", HxBlackShop.shown(HxBlackShop.at(this.boat, this.location)));
			HxMessageManager.Notice("获得" + Std.@string(Reflect.field(content, "gained")), default(string));
		}
	}

	/// <summary>{data, count, refreshTime, log}: the boats to rob, then the log.</summary>
	public virtual void Dsea(object v)
	{
		object content = this.take(v);
		if (content == null)
		{
			return;
		}
		DynamicObject p = new DynamicObject();
		Reflect.setField(p, "data", Reflect.field(content, "data"));
		Reflect.setField(p, "count", Runtime.toInt(Reflect.field(content, "count")));
		Reflect.setField(p, "refreshTime", Runtime.toDouble(Reflect.field(content, "refreshTime")));
		// The view learns from the flag set by the last Show or Refresh whether this is a first
		// fill or a refresh.
		this.output("HxBlackShopPlunder", this.refreshing ? "Refresh" : "onBlackShopPlunder", p);
		this.output("HxBlackShopInfo", "onBlackShopInfo", Reflect.field(content, "log"));
	}

	public virtual void Dlog(object v)
	{
		object content = this.take(v);
		if (content != null)
		{
			this.output("HxBlackShopInfo", "onBlackShopInfo", Reflect.field(content, "log"));
		}
	}

	/// <summary>{result, num, robCount, purse}; a boat robbed leaves the sea, the purse shows what it gave and the log grows.</summary>
	public virtual void Dplunder(object v)
	{
		object content = this.take(v);
		if (content == null)
		{
			return;
		}
		bool won = Runtime.eq(Reflect.field(content, "result"), "success");
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		DynamicObject p = new DynamicObject();
		Reflect.setField(p, "result", won ? "success" : "fail");
		// num is the row saved when the robbery was asked, not a value from the reply.
		Reflect.setField(p, "num", this.robbing);
		Reflect.setField(p, "robCount", Runtime.toInt(Reflect.field(content, "robCount")));
		this.output("HxBlackShopPlunder", "PlunderOther", p);
		HxMessageManager.Notice(won ? "抢夺成功" : "对方实力太强,抢夺失败", default(string));
		// The log is asked for afresh after each robbery, and Dlog redraws the log panel with the
		// reply.
		HxMessageManager.send(HxMessageCode.BOAT_LOG, HxMain.obj("location", 0));
	}
}
