using System;
using haxe.lang;

/// <summary>
/// The guild escort: the guild page's boat (its guild, quality, lasting and time left), joining it,
/// and the boat's own window: the players on it (the other side to attack, the own side), repairing
/// or damaging it with the points earned, the guilds' ranking and the attack cooldown.
/// </summary>
public class HxGangEscort : haxe.lang.HxObject
{
	public static HxGangEscort m_instance;

	public HxMain root;

	/// <summary>The server's last escort reply: {escort: null | {...}, purse}.</summary>
	public object info;

	/// <summary>Whether the boat's window is open; which of its lists shows (1 the other side, 0 the own).</summary>
	bool open;
	int list = 1;

	public HxGangEscort()
	{
	}

	public static HxGangEscort instance()
	{
		if (HxGangEscort.m_instance == null || HxGangEscort.m_instance.root != HxMain.root)
		{
			HxGangEscort.m_instance = new HxGangEscort();
			HxGangEscort.m_instance.root = HxMain.root;
		}
		return HxGangEscort.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "GangEscort", things, param);
	}

	static string clock(double ms)
	{
		return HxDate.time_to_string_format(System.Math.Max(0, ms), "HH:mm:ss");
	}

	object escort()
	{
		return this.info == null ? null : Reflect.field(this.info, "escort");
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		switch (things)
		{
			case "Show":
				HxMessageManager.send(HxMessageCode.ESCORT_INFO, null);
				this.output("HxGangEscort", "Show", null);
				break;
			case "Join":
				this.output("HxGangEscort", "TipsShow", "<s:0.042><c:ffffff>参加今天的海上运输?<n>护船方修理货船,劫船方破坏货船;击败敌对玩家可获得点数。");
				break;
			case "JoinCar":
				HxMessageManager.send(HxMessageCode.ESCORT_JOIN, null);
				break;
			case "AllHero":
			case "MyTong":
				this.list = things == "AllHero" ? 1 : 0;
				HxMessageManager.send(HxMessageCode.ESCORT_INFO, null);
				break;
			case "HitCar":
				HxMessageManager.send(HxMessageCode.ESCORT_HIT, null);
				break;
			case "ClearTime":
				HxMessageManager.send(HxMessageCode.ESCORT_CLEAR, null);
				break;
			case "Fight":
				HxMessageManager.send(HxMessageCode.ESCORT_FIGHT, HxMain.obj("playerId", Runtime.toInt(param)));
				break;
			case "Hide":
				this.open = false;
				HxTimer.Release(this);
				HxMain.output("HxGangEscortShowHide", "GangEscort", "Hide", null);
				break;
			default:
				HxMessageManager.print("HxGangEscort: nothing takes " + things);
				break;
		}
	}

	object take(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return null;
		}
		object content = Reflect.field(v, "content");
		this.info = content;
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		return content;
	}

	/// <summary>The boat: the guild page's card, and the boat's window while open.</summary>
	public virtual void Dinfo(object v)
	{
		if (this.take(v) == null)
		{
			return;
		}
		object e = this.escort();
		// A boat not yet out today shows as the navy's, for the first guild to join to take it.
		this.output("HxGangEscort", "EscortInit", HxMain.obj("State", "null", "escortName", e == null ? "海军货船" : Std.@string(Reflect.field(e, "owner")),
			"masterName", e == null ? "无" : Std.@string(Reflect.field(e, "master")), "strength", e == null ? 0 : Runtime.toInt(Reflect.field(e, "strength")),
			"carType", e == null ? 1 : Runtime.toInt(Reflect.field(e, "carType")), "curLasting", e == null ? 1000 : Runtime.toInt(Reflect.field(e, "lasting")),
			"escortStatue", e == null ? "" : Std.@string(Reflect.field(e, "log"))));
		this.output("HxGangEscort", "Countdown", e == null ? "05:00:00" : clock(Runtime.toDouble(Reflect.field(e, "endTime")) - HxDate.timestamp_utc));
		if (this.open)
		{
			this.showBoat();
		}
	}

	/// <summary>Joined: the boat's window opens.</summary>
	public virtual void Djoin(object v)
	{
		if (this.take(v) != null)
		{
			this.list = 1;
			HxCreate.open(this, HxWinIds.WIN_ChargeDart);
		}
	}

	/// <summary>An attack: its outcome, the boat, and the fight played in the battle view (the boats leave the screen, on_Fight_page; the boat's window, click layer 2, is back when it closes).</summary>
	public virtual void Dfight(object v)
	{
		this.Dinfo(v);
		if (Runtime.eq(Reflect.field(v, "code"), 0))
		{
			HxMessageManager.Notice(Runtime.eq(Reflect.field(Reflect.field(v, "content"), "won"), true) ? "战斗胜利,获得点数" : "战斗失败", default(string));
			HxMain.output("Fight_page", "GangEscort", "Show", null);
			HxFighter.instance().replay(HxMain.obj("code", 0, "content", Reflect.field(Reflect.field(v, "content"), "battle")), 2);
		}
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		HxTimer.Register(this);
		HxMain.output("HxGangEscortShowHide", "GangEscort", "Show", null);
		this.showBoat();
	}

	/// <summary>Each second the boat's window is open: the attack cooldown and the time the boat has left.</summary>
	public virtual void TimeRunning(int seconds)
	{
		object e = this.escort();
		if (this.open && e != null)
		{
			this.init("CoolTime", clock(Runtime.toDouble(Reflect.field(e, "coolUntil")) - HxDate.timestamp_utc));
			this.init("Countdown", clock(Runtime.toDouble(Reflect.field(e, "endTime")) - HxDate.timestamp_utc));
		}
	}

	void init(string things, object param)
	{
		this.output("HxGangEscort_Init", things, param);
	}

	void showBoat()
	{
		object e = this.escort();
		if (e == null)
		{
			return;
		}
		this.init("Init", HxMain.obj("escortStatue", Std.@string(Reflect.field(e, "log")), "identify", Runtime.toInt(Reflect.field(e, "side")) == 1 ? 1 : 0,
			"repPoint", Runtime.toInt(Reflect.field(e, "rep")), "dumPoint", Runtime.toInt(Reflect.field(e, "dum")), "oneCost", Runtime.toInt(Reflect.field(e, "oneCost")),
			"escortName", Std.@string(Reflect.field(e, "owner")), "curLasting", Runtime.toDouble(Reflect.field(e, "lasting")), "totalLasting", Runtime.toDouble(Reflect.field(e, "total"))));
		this.showList();
		global::Array guilds = (global::Array)Reflect.field(e, "ranking");
		global::Array<object> ranking = new global::Array<object>();
		for (int i = 0; i < guilds.length; i++)
		{
			ranking.push(new global::Array<object>(new object[] { i + 1, Std.@string(Reflect.field(guilds[i], "name")), Runtime.toDouble(Reflect.field(guilds[i], "held")),
				Std.@string(Reflect.field(guilds[i], "score")) }));
		}
		this.init("Ranking", ranking);
		this.init("CoolTime", clock(Runtime.toDouble(Reflect.field(e, "coolUntil")) - HxDate.timestamp_utc));
		this.init("Countdown", clock(Runtime.toDouble(Reflect.field(e, "endTime")) - HxDate.timestamp_utc));
	}

	/// <summary>The players of the other side (to attack) or of the role's own: [fightId, name, level, power, 1 on the boat's side].</summary>
	void showList()
	{
		object e = this.escort();
		if (e == null || !this.open)
		{
			return;
		}
		int side = Runtime.toInt(Reflect.field(e, "side"));
		global::Array players = (global::Array)Reflect.field(e, "players");
		global::Array<object> rows = new global::Array<object>();
		for (int i = 0; i < players.length; i++)
		{
			object p = players[i];
			int theirs = Runtime.toInt(Reflect.field(p, "side"));
			if ((theirs != side) == (this.list == 1) && Std.@string(Reflect.field(p, "id")) != HxRoleUser.getUserId())
			{
				rows.push(new global::Array<object>(new object[] { Runtime.toInt(Reflect.field(p, "id")), Std.@string(Reflect.field(p, "name")), Runtime.toInt(Reflect.field(p, "level")),
					Runtime.toInt(Reflect.field(p, "power")), theirs }));
			}
		}
		this.init(this.list == 1 ? "PlayerList" : "GangList", rows);
	}
}
