using System;
using haxe.lang;

/// <summary>
/// The camp war: a role without a camp chooses one (or lets chance choose, for a bonus); a role in
/// one sees the war: the two camps' goals and power, their players by level band, the fights of
/// all and its own, its streak and geste. The war's panel asks for each of its tabs anew.
/// </summary>
public class HxSelectWarCamp : haxe.lang.HxObject
{
	public static HxSelectWarCamp m_instance;

	public HxMain root;

	/// <summary>The server's last war: {camp, time, camps, all, person, me, reward, purse}.</summary>
	public object info;

	/// <summary>The role level that splits a camp's players into the low and high lists.</summary>
	public const int HIGH_LEVEL = 40;

	int opening;
	string tab = "Init";

	public HxSelectWarCamp()
	{
	}

	public static HxSelectWarCamp instance()
	{
		if (HxSelectWarCamp.m_instance == null || HxSelectWarCamp.m_instance.root != HxMain.root)
		{
			HxSelectWarCamp.m_instance = new HxSelectWarCamp();
			HxSelectWarCamp.m_instance.root = HxMain.root;
		}
		return HxSelectWarCamp.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "SelectWarCamp", things, param);
	}

	/// <summary>The choice of camp, or the war for a role in one.</summary>
	public virtual void MenuOpen()
	{
		this.opening = HxRoleUser.instance().camp == 0 ? HxWinIds.WIN_SelectWarCamp : HxWinIds.WIN_WarCamp;
		HxCreate.open(this, this.opening);
	}

	public virtual void UICreated(object mark)
	{
		if (this.opening == HxWinIds.WIN_SelectWarCamp)
		{
			this.output("HxSelectWarCampShowClose", "Show", null);
		}
		else
		{
			ClickLayer.NowClickLayer = 1;
			this.tab = "Init";
			HxMessageManager.send(HxMessageCode.CAMP_WAR, null);
		}
	}

	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom")), things = Std.@string(Reflect.field(v, "EventThingsName"));
		if (from == "UISelectWarCamp" && things == "Choose")
		{
			HxMessageManager.send(HxMessageCode.CAMP_CHOOSE, HxMain.obj("camp", Runtime.toInt(Reflect.field(v, "EventParam"))));
		}
		else if (from == "UISelectWarCamp" && things == "Hide")
		{
			this.output("HxSelectWarCampShowClose", "Hide", null);
		}
		else if (from == "UIWarCamp" && things == "Hide")
		{
			ClickLayer.NowClickLayer = 0;
			// The panel is a view without a control: the window manager closes it by name.
			HxMain.output("HxWarCampClose", "SelectWarCamp", "Hide", "WarCamp");
		}
		else if (from == "UIWarCamp")
		{
			this.tab = things;
			HxMessageManager.send(HxMessageCode.CAMP_WAR, null);
		}
	}

	/// <summary>Chosen: the role's camp, the choice closes and the war opens.</summary>
	public virtual void Dchoose(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return;
		}
		object content = Reflect.field(v, "content");
		HxRoleUser.instance().camp = Runtime.toInt(Reflect.field(content, "camp"));
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		HxMessageManager.Notice(HxRoleUser.instance().camp == 1 ? "您加入了海军" : "您加入了海贼", default(string));
		// Closed at once: the choice's own Hide gives the menu its click layer back after its clip, under the war.
		HxMain.output("HxWarCampClose", "SelectWarCamp", "Hide", "C_SelectWarCamp");
		this.opening = HxWinIds.WIN_WarCamp;
		HxCreate.open(this, this.opening);
	}

	static object side(object war, int camp)
	{
		return ((global::Array)Reflect.field(war, "camps"))[camp - 1];
	}

	/// <summary>A camp's players of a level band, as lines.</summary>
	static string players(object war, int camp, bool high)
	{
		global::Array list = (global::Array)Reflect.field(side(war, camp), "players");
		string text = "<s:0.042><c:ffffff>";
		for (int i = 0; i < list.length; i++)
		{
			if ((Runtime.toInt(Reflect.field(list[i], "level")) >= HIGH_LEVEL) == high)
			{
				text += Std.@string(Reflect.field(list[i], "name")) + " Lv." + Std.@string(Reflect.field(list[i], "level")) + "<n>";
			}
		}
		return text;
	}

	static string lines(object war, string key)
	{
		global::Array list = (global::Array)Reflect.field(war, key);
		string text = "<s:0.042><c:ffffff>";
		for (int i = 0; i < list.length; i++)
		{
			text += Std.@string(list[i]) + "<n>";
		}
		return text;
	}

	static global::Array<object> rank(object war, int camp)
	{
		global::Array list = (global::Array)Reflect.field(side(war, camp), "players");
		global::Array<object> rows = new global::Array<object>();
		for (int i = 0; i < list.length && i < 5; i++)
		{
			rows.push(HxMain.obj("Name", Std.@string(Reflect.field(list[i], "name")), "ContinuWin", Runtime.toInt(Reflect.field(list[i], "win"))));
		}
		return rows;
	}

	public virtual void Dwar(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return;
		}
		object war = this.info = Reflect.field(v, "content");
		object me = Reflect.field(war, "me");
		DynamicObject state = HxMain.obj("Time", Std.@string(Reflect.field(war, "time")), "HeroicGoals", Runtime.toDouble(Reflect.field(side(war, 1), "goals")),
			"JusticeGoals", Runtime.toDouble(Reflect.field(side(war, 2), "goals")), "HeroicPower", Reflect.field(side(war, 1), "power"), "JusticePower", Reflect.field(side(war, 2), "power"),
			"AttAdd", Std.@string(Reflect.field(me, "attAdd")) + "%", "Gold", Reflect.field(me, "gold"), "HightVictory", Reflect.field(me, "best"), "Exp", Reflect.field(me, "exp"), "CurrentVictory", Reflect.field(me, "win"), "Geste", Reflect.field(me, "geste"));
		HxRoleUser.instance().refreshPurse(Reflect.field(war, "purse"));
		DynamicObject ranks = HxMain.obj("HeroicRank", rank(war, 1), "JusticeRank", rank(war, 2), "PlayFight", true);
		switch (this.tab)
		{
			case "All":
			case "Person":
				this.output("HxWarCampInfo", this.tab, lines(war, this.tab == "All" ? "all" : "person"));
				break;
			case "HeroicLow":
			case "HeroicHigh":
			case "JusticeLow":
			case "JusticeHigh":
				this.output("HxWarCampInfo", this.tab, HxMain.obj("Players", players(war, this.tab.StartsWith("Heroic") ? 1 : 2, this.tab.EndsWith("High"))));
				break;
			case "Rank":
				this.output("HxWarCampInfo", "Rank", ranks);
				break;
			default:
				Reflect.setField(ranks, "State", state);
				object reward = Reflect.field(war, "reward");
				Reflect.setField(ranks, "Reward", HxMain.obj("Gold", Reflect.field(reward, "gold"), "Exp", Reflect.field(reward, "exp"), "Geste", Reflect.field(reward, "geste")));
				Reflect.setField(ranks, "HeroicLowLv", players(war, 1, false));
				Reflect.setField(ranks, "HeroicHighLv", players(war, 1, true));
				Reflect.setField(ranks, "JusticeLowLv", players(war, 2, false));
				Reflect.setField(ranks, "JusticeHighLv", players(war, 2, true));
				Reflect.setField(ranks, "All", lines(war, "all"));
				Reflect.setField(ranks, "Person", lines(war, "person"));
				this.output("HxWarCampInfo", "Init", ranks);
				break;
		}
	}
}
