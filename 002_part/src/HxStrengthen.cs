/*
 * Runs the strengthening panel for one piece of equipment in the bag, found by uid. open checks
 * that the piece exists, registers with the timer, sends the panel's first data and starts the
 * cooling count. event_in turns panel events into strengthen or deify requests, the deify tip, the
 * request to clear cooling, or closing. Dstrengthen applies the server's reply to the bag and,
 * while the panel is shown, refreshes it, resets the cooling and reports how many results
 * succeeded. Once the shown flag is false, TimeRunning releases the timer.
 */
using System;
using haxe.lang;

/// <summary>
/// Strengthening a piece of equipment from the bag (node "Strengthen"): its panel, strengthening and
/// deifying it (with gold for a sure success), the result, and the cooling strengthening adds, which
/// counts down here and can be cleared for gold. The server pays, rolls and keeps the cooling.
/// </summary>
public class HxStrengthen : haxe.lang.HxObject
{
	public static HxStrengthen m_instance;

	public HxMain root;

	static readonly string[] QualityNames = { "白色", "绿色", "蓝色", "紫色", "橙色", "红色", "金色" };

	/// <summary>The piece on the panel; the gold checkbox as the panel left it; the deify tip not wanted again.</summary>
	string uid;
	bool goldSelect;
	bool notTipAgain;
	/// <summary>
	/// Set by open and cleared by Hide; once it is false, TimeRunning and Dstrengthen stop updating
	/// the panel.
	/// </summary>
	bool shown;

	/// <summary>Cooling left, in seconds, counted down while the panel is open.</summary>
	int cooling;

	public HxStrengthen()
	{
	}

	public static HxStrengthen instance()
	{
		if (HxStrengthen.m_instance == null || HxStrengthen.m_instance.root != HxMain.root)
		{
			HxStrengthen.m_instance = new HxStrengthen();
			HxStrengthen.m_instance.root = HxMain.root;
		}
		return HxStrengthen.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "Strengthen", things, param);
	}

	/// <summary>The panel (built by the bag) shows the piece.</summary>
	public virtual void open(string uid)
	{
		// A uid that is not in the bag leaves the panel's earlier state as it was.
		if (HxBagFrame.instance().equip(uid) == null)
		{
			return;
		}
		this.uid = uid;
		this.shown = true;
		HxTimer.Register(this);
		this.prop("PropInit");
		this.setCooling();
	}

	void prop(string things)
	{
		HxBagFrame bag = HxBagFrame.instance();
		object e = bag.equip(this.uid);
		object row = bag.equipRow(Std.@string(Reflect.field(e, "id")));
		int level = HxBagFrame.num(e, "level"), max = HxBagFrame.num(bag.state, "maxLevel"), deify = HxBagFrame.num(e, "deify"), quality = HxBagFrame.num(row, "quality");
		// At the maximum level the preview keeps the level and raises deify by one, and the
		// success rate shown comes from deifyRate instead of rate.
		bool top = level >= max;
		DynamicObject next = HxMain.obj("id", Reflect.field(e, "id"), "level", top ? level : level + 1, "deify", top ? deify + 1 : deify);
		// Quality is clamped to 0..6 before it indexes QualityNames, so quality 9 shows the
		// seventh name. The sell price adds what has been spent on the piece.
		DynamicObject param = HxMain.obj("Fight", bag.bonus(e), "HeadPoint", HxBagFrame.parsed(row, "goodPoint"),
			"StrengthenLevel", level, "MaxLevel", max, "EType", HxBagFrame.partName(row), "EquipLevel", HxBagFrame.num(row, "level"),
			"Color", HxConstant.getEColorbyIndex(quality), "Name", Reflect.field(row, "name"), "Quality", QualityNames[System.Math.Max(0, System.Math.Min(6, quality))],
			"maxflag", top, "deifyLevel", deify, "maxmyth", deify >= 5, "Property", bag.property(e), "StrengthenProperty", bag.property(next),
			"SellPrice", HxBagFrame.num(row, "sellPrice") + HxBagFrame.num(e, "spent"), "Successrate", HxBagFrame.num(e, top ? "deifyRate" : "rate"),
			"IsCanDeify", quality >= 3, "Id", this.uid);
		// The gold tick is the panel's while it is shown: only its opening sets it.
		if (things == "PropInit")
		{
			Reflect.setField(param, "Goldselect", this.goldSelect);
		}
		this.output("HxStrengthenAccept", things, param);
	}

	void setCooling()
	{
		// The bag's cooling is in milliseconds and is rounded up to whole seconds, so 1500 becomes
		// 2.
		this.cooling = (int)System.Math.Ceiling(Runtime.toDouble(Reflect.field(HxBagFrame.instance().state, "cooling") ?? 0) / 1000);
		this.TimeRunning(0);
	}

	public virtual void TimeRunning(int seconds)
	{
		if (!this.shown)
		{
			HxTimer.Release(this);
			return;
		}
		// Each tick lowers cooling by exactly one second, whatever count is passed, and never
		// below zero; a call with 0 only redraws the time.
		if (seconds > 0 && this.cooling > 0)
		{
			this.cooling--;
		}
		// 3725 seconds shows as 01:02:05. Hours come from TotalHours, so 90000 seconds shows as
		// 25:00:00.
		TimeSpan t = TimeSpan.FromSeconds(this.cooling);
		this.output("HxStrengthenAccept", "CoolingTime", ((int)t.TotalHours).ToString("00") + ":" + t.Minutes.ToString("00") + ":" + t.Seconds.ToString("00"));
	}

	void strengthen(object p, bool deify)
	{
		HxMessageManager.send(HxMessageCode.EQUIP_STRENGTHEN, HxMain.obj("uid", this.uid, "gold", HxBagFrame.truthy(Reflect.field(p, "Gold")),
			"num", HxBagFrame.num(p, "Num"), "deify", deify));
	}

	public virtual void Dstrengthen(object v)
	{
		object c = HxMessageManager.content(v);
		if (c == null)
		{
			return;
		}
		// The bag takes the reply even when the panel is closed; only the panel update below needs
		// shown.
		HxBagFrame.instance().take(c);
		global::Array results = Reflect.field(c, "results") as global::Array;
		if (!this.shown)
		{
			return;
		}
		this.prop("PropRefresh");
		this.setCooling();
		if (results != null)
		{
			int won = 0;
			for (int i = 0; i < results.length; i++)
			{
				// won counts the truthy entries in results.
				won += HxBagFrame.truthy(results.__get(i)) ? 1 : 0;
			}
			// lastDeify was set when the request was sent, and it chooses the deify or strengthen
			// wording of the result.
			bool deify = this.lastDeify;
			this.output("HxStrengthenAccept", "RefineResult", HxMain.obj("ResultStr", (deify ? "魔化成功 +" : "强化成功 +") + won, "IsDeify", deify, "IsSuccess", won > 0));
		}
	}

	bool lastDeify;

	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom"));
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object p = Reflect.field(v, "EventParam");
		switch (from + "/" + things)
		{
			case "StrengthenFrame/Hide":
				// The checkbox state arrives with Hide and is given back to the panel when it next
				// opens.
				this.goldSelect = HxBagFrame.truthy(p);
				this.shown = false;
				this.output("HxStrengthenFrameShowClose", "Hide", null);
				break;
			case "UIStrengthenFrameRight/Strengthen":
				this.lastDeify = false;
				this.strengthen(p, false);
				break;
			case "UIStrengthenFrameRight/Deify":
				// After the tip has been confirmed with NotTipAgain set, later deify requests skip
				// the tip.
				if (this.notTipAgain)
				{
					this.lastDeify = true;
					this.strengthen(p, true);
				}
				else
				{
					this.output("HxStrengthenInstructShowClose", "Show", HxMain.obj("Type", "Deify"));
				}
				break;
			case "UIDeifyTip/Sure":
				this.notTipAgain = HxBagFrame.truthy(Reflect.field(p, "NotTipAgain"));
				this.lastDeify = true;
				this.strengthen(Reflect.field(p, "DeifyData"), true);
				break;
			case "UIStrengthenFrameRight/Instruct":
				string type = Std.@string(p);
				// The price is one per started 600 seconds of cooling, so 601 seconds gives
				// (601+599)/600 = 2. Other instruction types get no text.
				string des = type == "Coolingshow" ? "<s:0.048><c:ffffff>花费<c:ffff00>" + (this.cooling + 599) / 600 + "<c:ffffff>钻石清除强化冷却时间？" : null;
				this.output("HxStrengthenInstructShowClose", "Show", HxMain.obj("Type", type, "Des", des));
				break;
			case "UIStrengthenFrameRight/Coolingtime":
				HxMessageManager.send(HxMessageCode.STRENGTHEN_CLEAR_COOLING, null);
				break;
		}
	}
}
