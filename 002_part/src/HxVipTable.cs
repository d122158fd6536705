using System;
using haxe.lang;

/// <summary>
/// The main menu's wheels: the VIP wheel (eight rewards, a free turn a day for each VIP level; a
/// role without VIP is shown the VIP panel) and the diamonds table (a turn for its gold). A turn
/// lands on a reward the server chose, and the role gets it.
/// </summary>
public class HxVipTable : haxe.lang.HxObject
{
	public static HxVipTable m_instance;

	public HxMain root;

	public bool isOpen;

	public object info;

	/// <summary>The wheel open is the diamonds table.</summary>
	public bool diamonds;

	public HxVipTable()
	{
	}

	public static HxVipTable instance()
	{
		if (HxVipTable.m_instance == null || HxVipTable.m_instance.root != HxMain.root)
		{
			HxVipTable.m_instance = new HxVipTable();
			HxVipTable.m_instance.root = HxMain.root;
		}
		return HxVipTable.m_instance;
	}

	/// <summary>The main menu's turntable buttons: the VIP wheel (window 77) and the diamonds table (78).</summary>
	public static global::Array<object> turntables()
	{
		global::Array<object> list = new global::Array<object>();
		foreach (int id in new int[] { 77, 78 })
		{
			DynamicObject wheel = new DynamicObject();
			foreach (string key in new string[] { "x", "y", "w", "h" })
			{
				Reflect.setField(wheel, key, key == "w" || key == "h" ? 64 : 0);
			}
			Reflect.setField(wheel, "id", id);
			list.push(wheel);
		}
		return list;
	}

	void output(string things, object param)
	{
		HxMain.output("HxVipTable_init", "VipTable", things, param);
	}

	public virtual void MenuOpen()
	{
		this.diamonds = false;
		HxMessageManager.send(HxMessageCode.WHEEL_INFO, null);
	}

	/// <summary>Menu/UIDiamondsTable.</summary>
	public virtual void diamondsOpen()
	{
		this.diamonds = true;
		HxMessageManager.send(HxMessageCode.DIAMOND_INFO, null);
	}

	/// <summary>The wheel {count, vip, items, logs}; after a turn also {index, rewardsResult}.</summary>
	public virtual void Dwheel(object v)
	{
		if (!HxMessageManager.ok(v, true))
		{
			return;
		}
		this.info = Reflect.field(v, "content");
		if (Reflect.field(this.info, "index") != null)
		{
			HxRewardsResult result = new HxRewardsResult();
			result.setRewards(Reflect.field(this.info, "rewardsResult"));
			result.Deal(new Null<int>(2, true));
			object item = this.item(((global::Array)Reflect.field(this.info, "items")).__get(Runtime.toInt(Reflect.field(this.info, "index"))));
			DynamicObject run = new DynamicObject();
			Reflect.setField(run, "Index", Reflect.field(item, "Index"));
			Reflect.setField(run, "Name", Std.@string(Reflect.field(item, "Name")) + "x" + Std.@string(Reflect.field(item, "Num")));
			this.output("RunResult", run);
			return;
		}
		if (this.isOpen)
		{
			this.init();
			return;
		}
		this.isOpen = true;
		HxCreate.open(null, this.diamonds ? HxWinIds.WIN_DiamondsTable : HxWinIds.WIN_VipTable);
		// The wheel is a scene view: built at once, observing from its Awake.
		this.init();
		this.output("Show", null);
		if (!this.diamonds && Runtime.toInt(Reflect.field(this.info, "vip")) == 0)
		{
			this.output("VIP", null);
		}
	}

	DynamicObject item(object reward)
	{
		object proto = HxDataManager.instance().getItemSO(Std.@string(Reflect.field(reward, "code")));
		object point = proto == null ? null : haxe.Json.parse(Std.@string(Reflect.field(proto, "goodPoint")));
		DynamicObject map = new DynamicObject();
		Reflect.setField(map, "X", point == null ? 0 : Runtime.toInt(Reflect.field(point, "X")));
		Reflect.setField(map, "Y", point == null ? 0 : Runtime.toInt(Reflect.field(point, "Y")));
		DynamicObject item = new DynamicObject();
		Reflect.setField(item, "Map", map);
		Reflect.setField(item, "SampleId", Std.@string(Reflect.field(reward, "code")));
		Reflect.setField(item, "Index", Runtime.toInt(Reflect.field(reward, "index")));
		Reflect.setField(item, "Name", HxLimitActivity.rewardName(Std.@string(Reflect.field(reward, "code"))));
		Reflect.setField(item, "Num", Runtime.toInt(Reflect.field(reward, "amount")));
		return item;
	}

	void init()
	{
		global::Array<object> items = new global::Array<object>();
		foreach (object reward in (global::Array)Reflect.field(this.info, "items"))
		{
			items.push(this.item(reward));
		}
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "Count", Runtime.toInt(Reflect.field(this.info, "count")));
		Reflect.setField(param, "Items", items);
		Reflect.setField(param, "Logs", Std.@string(Reflect.field(this.info, "logs")));
		this.output("Init", param);
	}

	/// <summary>
	/// UIVipTable and UIDiamondsTable: Turn (the VIP wheel without VIP: the VIP panel), End (the
	/// wheel stopped: the page anew), Hide.
	/// </summary>
	public virtual void event_in(object v)
	{
		object things = Reflect.field(v, "EventThingsName");
		if (Runtime.eq(things, "Turn") && this.diamonds)
		{
			HxMessageManager.send(HxMessageCode.DIAMOND_TURN, null);
		}
		else if (Runtime.eq(things, "Turn"))
		{
			if (Runtime.toInt(Reflect.field(this.info, "vip")) == 0)
			{
				this.output("VIP", null);
			}
			else
			{
				HxMessageManager.send(HxMessageCode.WHEEL_TURN, null);
			}
		}
		else if (Runtime.eq(things, "End"))
		{
			this.init();
		}
		else if (Runtime.eq(things, "Hide"))
		{
			this.isOpen = false;
			this.output("Hide", null);
		}
	}
}
