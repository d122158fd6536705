/*
 * Runs the arena screen's logic. UICreated marks the window open, starts the per-second timer and
 * asks for ARENA_INFO. Each Dinfo reply replaces the shared info object, which the countdown, the
 * role's card, the opponent list and, once requested, the report rows are all built from.
 * Challenges and report views go to the server, and their battles are handed to HxFighter.replay
 * with the click layer to return to. Hide clears the open flag and releases the timer that
 * UICreated registered.
 */
using System;
using haxe.lang;

/// <summary>
/// The arena: the role's rank, best rank, cooldown and the day's reward of its rank; the roles
/// ranked round it, to pick and challenge (the server fights it out); the fight reports, each replayed.
/// </summary>
public class HxFireFighting : haxe.lang.HxObject
{
	public static HxFireFighting m_instance;

	public HxMain root;

	/// <summary>The server's last arena: {rank, best, coolUntil, copper, geste, opponents, reports, purse}.</summary>
	public object info;

	bool open, reports;

	public HxFireFighting()
	{
	}

	public static HxFireFighting instance()
	{
		// A changed HxMain.root gets a fresh instance, so it starts closed and with no info.
		if (HxFireFighting.m_instance == null || HxFireFighting.m_instance.root != HxMain.root)
		{
			HxFireFighting.m_instance = new HxFireFighting();
			HxFireFighting.m_instance.root = HxMain.root;
		}
		return HxFireFighting.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "FireFighting", things, param);
	}

	public virtual void MenuOpen()
	{
		// The flag stays false until UICreated, so an ARENA_INFO reply arriving before the window
		// exists only stores info and refreshes the purse.
		this.open = false;
		HxCreate.open(this, HxWinIds.WIN_FireFight);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		// This registration is paired with the Release under Hide; without it TimeRunning would
		// never run.
		HxTimer.Register(this);
		this.output("HxFireFightingShowClose", "Show", null);
		HxMessageManager.send(HxMessageCode.ARENA_INFO, null);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		switch (things)
		{
			case "Fight":
				HxMessageManager.send(HxMessageCode.ARENA_INFO, null);
				break;
			case "FightReport":
				// This asks for the same ARENA_INFO as Fight; the flag makes the next Dinfo also
				// send the report rows, and Dinfo then clears it.
				this.reports = true;
				HxMessageManager.send(HxMessageCode.ARENA_INFO, null);
				break;
			case "Receive":
				HxMessageManager.send(HxMessageCode.ARENA_RECEIVE, null);
				break;
			case "Dekaron":
				HxMessageManager.send(HxMessageCode.ARENA_FIGHT, HxMain.obj("playerId", Std.@string(param)));
				break;
			case "View":
				HxMessageManager.send(HxMessageCode.ARENA_REPLAY, HxMain.obj("id", Std.@string(param)));
				break;
			case "Hide":
				this.open = false;
				HxTimer.Release(this);
				this.output("HxFireFightingShowClose", "Hide", null);
				break;
			default:
				HxMessageManager.print("HxFireFighting: nothing takes " + things);
				break;
		}
	}

	/// <summary>Each second the window is open: the cooldown left.</summary>
	public virtual void TimeRunning(int seconds)
	{
		if (this.open && this.info != null)
		{
			this.output("RefreshTime_info", "Init", this.cooling());
		}
	}

	string cooling()
	{
		// If coolUntil is 90 past the current timestamp, 90 is formatted; once it falls behind,
		// the clock shows 00:00:00 rather than a negative time.
		double cool = Runtime.toDouble(Reflect.field(this.info, "coolUntil")) - HxDate.timestamp_utc;
		return cool > 0 ? HxDate.time_to_string_format(cool, "HH:mm:ss") : "00:00:00";
	}

	public virtual void Dinfo(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return;
		}
		this.info = Reflect.field(v, "content");
		// The purse is refreshed before the open check, so it updates even with the window closed.
		HxRoleUser.instance().refreshPurse(Reflect.field(this.info, "purse"));
		if (!this.open)
		{
			return;
		}
		// The role's own id marks its own row among the opponents.
		string me = HxRoleUser.getUserId();
		this.output("PlayerInit_info", "Init", HxMain.obj("Model", "Role_" + HxRoleUser.instance().getsex(), "FightForce", Std.@string(HxRoleUser.instance().getSumFightPower(default(Null<bool>))),
			"CoolingTime", this.cooling(), "CurrentRank", Std.@string(Reflect.field(this.info, "rank")),
			"HighestRank", Std.@string(Reflect.field(this.info, "best")), "GesteTimes", Std.@string(Reflect.field(this.info, "geste")),
			"Copper", Std.@string(Reflect.field(this.info, "copper")), "FightNameVo", new global::Array<object>(), "Wing", null));
		global::Array opponents = (global::Array)Reflect.field(this.info, "opponents");
		global::Array<object> list = new global::Array<object>();
		for (int i = 0; i < opponents.length; i++)
		{
			object o = opponents[i];
			bool self = Std.@string(Reflect.field(o, "id")) == me;
			// ShowColor is Yellow for the role itself, otherwise Red only when the opponent's
			// power is strictly greater: with own power 5000, 6000 gives Red and 5000 gives White.
			list.push(HxMain.obj("PlayerId", Std.@string(Reflect.field(o, "id")), "Map", HxMain.obj("X", 0, "Y", 0), "Level", Runtime.toInt(Reflect.field(o, "level")),
				"Camp", Runtime.toInt(Reflect.field(o, "camp")), "Rank", Std.@string(Reflect.field(o, "rank")), "FightForce", Runtime.toInt(Reflect.field(o, "power")),
				"Copper", Runtime.toInt(Reflect.field(o, "copper")), "Model", Std.@string(Reflect.field(o, "model")), "Gang", Std.@string(Reflect.field(o, "name")),
				"ShowColor", self ? "Yellow" : Runtime.toInt(Reflect.field(o, "power")) > HxRoleUser.instance().getSumFightPower(default(Null<bool>)) ? "Red" : "White",
				"Wing", null, "FightNameVo", new global::Array<object>()));
		}
		this.output("FightInit_info", "Init", list);
		this.output("RefreshTime_info", "Init", this.cooling());
		// The reports are sent only after a FightReport request, then the flag resets so later
		// refreshes skip them.
		if (this.reports)
		{
			this.reports = false;
			global::Array all = (global::Array)Reflect.field(this.info, "reports");
			global::Array<object> rows = new global::Array<object>();
			for (int i = 0; i < all.length; i++)
			{
				rows.push(HxMain.obj("Time", Runtime.toDouble(Reflect.field(all[i], "time")), "Report", Std.@string(Reflect.field(all[i], "text")), "Url", Std.@string(Reflect.field(all[i], "id"))));
			}
			this.output("ReportInit_info", "Init", rows);
		}
	}

	/// <summary>A report's fight, played in the battle view; the report list (click layer 2) is back when it closes.</summary>
	public virtual void Dreplay(object v)
	{
		HxFighter.instance().replay(v, 2);
	}

	/// <summary>A challenge: its outcome, the arena, and the fight played in the battle view (the arena, click layer 1, is back when it closes).</summary>
	public virtual void Dfight(object v)
	{
		// The challenge reply goes through Dinfo, so its content becomes the stored info; when the
		// code is not 0, Dinfo stops early and the block below is skipped too.
		this.Dinfo(v);
		if (Runtime.eq(Reflect.field(v, "code"), 0))
		{
			object content = Reflect.field(v, "content");
			HxMessageManager.Notice(Runtime.eq(Reflect.field(content, "won"), true) ? "挑战胜利,当前排名" + Std.@string(Reflect.field(content, "rank")) : "挑战失败", default(string));
			// The battle is wrapped as {code 0, content}, the shape HxFighter.Dfight checks and
			// reads the report from.
			HxFighter.instance().replay(HxMain.obj("code", 0, "content", Reflect.field(content, "battle")), 1);
		}
	}
}
