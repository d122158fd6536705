using System;
using haxe.lang;

/// <summary>
/// The world boss (window 33, the BossBattle view; joined from the activity hub's row, whose launch
/// names this module): the boss's health that all the area's roles wear down, the ranking by damage
/// (a row's role is looked at through GameContainer/ViewEquip), the time left and the cooling after
/// a challenge with the gold to clear it. A challenge is fought by the server and played in the
/// battle view (the window leaves the screen, on_Fight_page, and is back when the fight's panel
/// closes). The view observes on_HxBossBattleShowClose, on_HxBossBattleInfo (Init) and
/// on_HxRefreshTime (RefreshTime); its buttons send BossBattle/UIBossBattle Challenge, ClearCooling, Hide.
/// </summary>
public class HxBossBattle : haxe.lang.HxObject
{
	public static HxBossBattle m_instance;

	public HxMain root;

	/// <summary>The server's last boss: {name, sampleId, maxHealth, health, endTime, cool, cost, hurt, ranking, purse}.</summary>
	object info;

	bool open;

	/// <summary>When the cooling and the boss's day end (ms); the health last shown (-1: none yet).</summary>
	double coolEnd, endTime, shownHealth = -1;

	/// <summary>The window id before this one (Und3WindowId), given back on closing.</summary>
	int backId;

	public HxBossBattle(haxe.lang.EmptyObject empty)
	{
	}

	public HxBossBattle()
	{
	}

	public static HxBossBattle instance()
	{
		if (HxBossBattle.m_instance == null || HxBossBattle.m_instance.root != HxMain.root)
		{
			HxBossBattle.m_instance = new HxBossBattle();
			HxBossBattle.m_instance.root = HxMain.root;
		}
		return HxBossBattle.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "BossBattle", things, param);
	}

	public virtual void MenuOpen()
	{
		if (this.open)
		{
			return;
		}
		HxCreate.open(this, HxWinIds.WIN_BossBattle);
	}

	public virtual void UICreated(object mark)
	{
		this.open = true;
		this.shownHealth = -1;
		this.backId = Und3WindowId.Get_WIN_id();
		Und3WindowId.SetId(this.backId, HxWinIds.WIN_BossBattle);
		this.output("HxBossBattleShowClose", "Show", null);
		HxMessageManager.send(HxMessageCode.WORLD_BOSS, null);
		HxTimer.Register(this);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (things == "Challenge")
		{
			HxMessageManager.send(HxMessageCode.WORLD_BOSS_FIGHT, null);
		}
		else if (things == "ClearCooling" && this.info != null)
		{
			if (HxRoleUser.instance().getgold() < Runtime.toInt(Reflect.field(this.info, "cost")))
			{
				HxMessageManager.Notice("钻石不足", default(string));
				return;
			}
			HxMessageManager.send(HxMessageCode.WORLD_BOSS_CLEAR, null);
		}
		else if (things == "Hide" && this.open)
		{
			this.open = false;
			HxTimer.Release(this);
			this.output("HxBossBattleShowClose", "Hide", null);
			Und3WindowId.SetId(HxWinIds.WIN_BossBattle, this.backId);
		}
	}

	static string clock(double ms)
	{
		return HxDate.time_to_string_format(System.Math.Max(0, ms), "HH:mm:ss");
	}

	/// <summary>The boss on show: its health (and what it lost since last shown), the ranking's rows, the times.</summary>
	public virtual void Dinfo(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return;
		}
		this.info = Reflect.field(v, "content");
		this.coolEnd = HxDate.timestamp_utc + Runtime.toDouble(Reflect.field(this.info, "cool"));
		this.endTime = Runtime.toDouble(Reflect.field(this.info, "endTime"));
		HxRoleUser.instance().refreshPurse(Reflect.field(this.info, "purse"));
		if (!this.open)
		{
			return;
		}
		double health = Runtime.toDouble(Reflect.field(this.info, "health"));
		global::Array ranking = (Reflect.field(this.info, "ranking") as global::Array) ?? new global::Array<object>();
		global::Array<object> rows = new global::Array<object>();
		for (int i = 0; i < ranking.length; i++)
		{
			object r = ranking[i];
			rows.push(HxMain.obj("PlayerId", Runtime.toInt(Reflect.field(r, "id")), "NickName", Std.@string(Reflect.field(r, "name")), "ModeName", Std.@string(Reflect.field(r, "model")),
				"Quality", HxConstant.getEColorbyIndex(Runtime.toInt(Reflect.field(r, "quality"))), "ShowWing", false, "WingId", 0,
				"Hurt", Runtime.toInt(Reflect.field(r, "hurt")), "Rank", Runtime.toInt(Reflect.field(r, "rank"))));
		}
		this.output("HxBossBattleInfo", "Init", HxMain.obj("MaxBlood", Runtime.toDouble(Reflect.field(this.info, "maxHealth")), "CurrentBlood", health,
			"CoolingTime", clock(this.coolEnd - HxDate.timestamp_utc), "RankVos", rows, "NotTipsAgain", false, "BossName", Std.@string(Reflect.field(this.info, "name")),
			"SampleId", Std.@string(Reflect.field(this.info, "sampleId")), "OverTime", clock(this.endTime - HxDate.timestamp_utc), "Hurt", Runtime.toInt(Reflect.field(this.info, "hurt")),
			"ReduceBlood", this.shownHealth < 0 ? 0 : (long)(this.shownHealth - health), "CooldownCost", Runtime.toInt(Reflect.field(this.info, "cost"))));
		this.shownHealth = health;
	}

	/// <summary>A challenge: the boss as it now stands, the damage told, and the fight played in the battle view (the boss's window, click layer 1, is back when it closes).</summary>
	public virtual void Dfight(object v)
	{
		this.Dinfo(v);
		if (Runtime.eq(Reflect.field(v, "code"), 0))
		{
			object content = Reflect.field(v, "content");
			HxMessageManager.Notice("对BOSS造成" + Runtime.toInt(Reflect.field(content, "damage")) + "点伤害", default(string));
			this.output("Fight_page", "Show", null);
			HxFighter.instance().replay(HxMain.obj("code", 0, "content", Reflect.field(content, "battle")), 1);
		}
	}

	/// <summary>Each second of the open window: the time left and the cooling.</summary>
	public virtual void TimeRunning(int seconds)
	{
		if (this.open && this.info != null)
		{
			this.output("HxRefreshTime", "RefreshTime", HxMain.obj("OverTime", clock(this.endTime - HxDate.timestamp_utc), "CoolingTime", clock(this.coolEnd - HxDate.timestamp_utc)));
		}
	}
}
