/*
 * The guild window's controller: MenuOpen creates the window, UICreated asks the server for the
 * guild (GUILD_INFO), and each reply is sorted by whether it holds a guild, into the guild list
 * with founding, or the guild's own pages (information, dynamic, soul, sea map, dojo). Server
 * replies (Dinfo, Dlist, Dapply, Dchallenge) store their content in info or guilds and redraw from
 * there, so every page reads the shared info object and needs a Dinfo first. event_in turns UI
 * events into server requests or page redraws. The open flag drops replies while the window is
 * closed, and shown decides whether a reply switches parts or only refreshes them.
 */
using System;
using haxe.lang;

/// <summary>
/// The guild window. Without a guild: the guild list to apply to (eight a page, sent in blocks of
/// five pages) and founding one. In a guild: its information page (notice, members, the role's
/// duty and salary, the leader's actions) and its dynamic page (the log and the applications).
/// </summary>
public class HxTong : haxe.lang.HxObject
{
	/// <summary>
	/// The one instance; instance() replaces it whenever HxMain.root changes, so a new root starts
	/// with no info, list or flags.
	/// </summary>
	public static HxTong m_instance;

	/// <summary>
	/// The HxMain.root current when this instance was made, compared on each instance() call.
	/// </summary>
	public HxMain root;

	/// <summary>Rows a page and pages a block of the guild list.</summary>
	public const int PAGE_ROWS = 8, BLOCK_PAGES = 5;

	/// <summary>The server's last guild reply ({guild, self, purse}) and guild list.</summary>
	public object info;
	/// <summary>
	/// The last guild list from Dlist or Dapply; showList pages through it from startPage.
	/// </summary>
	public global::Array guilds = new global::Array<object>();

	/// <summary>Whether the window is open, and which of its parts shows: "List" or "Tong".</summary>
	bool open;
	/// <summary>
	/// Null after MenuOpen, so the first Dinfo of an opening always switches to one part and shows
	/// it.
	/// </summary>
	string shown;
	/// <summary>
	/// First page, 1-based, of the block showList draws; reset to 1 each time the list is shown
	/// anew.
	/// </summary>
	int startPage = 1;
	/// <summary>The guild of the last application.</summary>
	int applied;

	public HxTong()
	{
	}

	public static HxTong instance()
	{
		// A different HxMain.root yields a fresh instance rather than reusing state bound to the
		// old one.
		if (HxTong.m_instance == null || HxTong.m_instance.root != HxMain.root)
		{
			HxTong.m_instance = new HxTong();
			HxTong.m_instance.root = HxMain.root;
		}
		return HxTong.m_instance;
	}

	void output(string from, string things, object param)
	{
		// Every guild page goes out under the "TongPanel" target with the page's module name as
		// the source.
		HxMain.output(from, "TongPanel", things, param);
	}

	public virtual void MenuOpen()
	{
		// Cleared before the window exists so replies that come before UICreated are dropped;
		// chapter 0 makes showWeiming pick the chapter again.
		this.open = false;
		this.shown = null;
		this.chapter = 0;
		HxCreate.open(this, HxWinIds.WIN_Tong);
	}

	public virtual void UICreated(object mark)
	{
		// The request goes out only once the window is built, so its reply always has something to
		// draw into.
		this.open = true;
		HxMessageManager.send(HxMessageCode.GUILD_INFO, null);
	}

	/// <summary>The guild: its pages when the role has one, else the list.</summary>
	public virtual void Dinfo(object v)
	{
		object content = HxMessageManager.content(v);
		// On a null content or a closed window, info keeps its last value and nothing is drawn.
		if (content == null || !this.open)
		{
			return;
		}
		this.info = content;
		// The purse is refreshed before any branch, so it stays current even when the reply closes
		// or switches the window.
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		if (Reflect.field(content, "guild") == null && this.shown == "Tong")
		{
			// Left, dismissed or kicked out: the guild's pages close; the list shows when the window opens again.
			this.open = false;
			this.output("HxTongPanel", "Hide", null);
			return;
		}
		if (Reflect.field(content, "guild") == null)
		{
			// Only the first guildless reply shows the list and requests it; later ones leave the
			// list and its page as they are.
			if (this.shown != "List")
			{
				this.shown = "List";
				this.startPage = 1;
				HxMain.output("HxJoinGuildScene", "Gang", "Show", null);
				HxMessageManager.send(HxMessageCode.GUILD_LIST, null);
			}
			return;
		}
		// Moving from the list to the guild's pages hides both the founding dialog and the list
		// scene.
		if (this.shown == "List")
		{
			// Founded or let in: the list gives way to the guild's pages, the window stays.
			HxMain.output("HxAcceptCreateGuild", "Gang", "Hide", null);
			HxMain.output("HxJoinGuildScene", "Gang", "Hide", 1);
		}
		// The first reply after switching draws only the information page; later replies redraw
		// all five pages so whichever one is visible stays current.
		if (this.shown != "Tong")
		{
			this.shown = "Tong";
			this.output("HxTongPanel", "Show", "Tong");
			this.showInfo();
			this.output("HxTongInfo", "Show", null);
		}
		else
		{
			this.showInfo();
			this.showDynamic();
			this.showSoul();
			this.showDojo();
			this.showWeiming();
		}
	}

	/// <summary>The sea map's chapter on show.</summary>
	int chapter;

	/// <summary>The sea map page: a chapter's stages; those passed or next are buildings with the guild's flags, the rest are locked.</summary>
	void showWeiming()
	{
		// The guild's flags map stage ids to who raised them; a stage with an entry shows as
		// activated.
		object g = Reflect.field(this.info, "guild");
		global::Array passed = (global::Array)Reflect.field(Reflect.field(this.info, "self"), "passed");
		// Chapter 0 means none chosen since MenuOpen, so the first chapter with a stage not passed
		// is sought.
		if (this.chapter == 0)
		{
			// The chapter of the role's first stage not yet passed.
			this.chapter = 1;
			// Example: with chapters 1 and 2 fully passed and chapter 3 not, the loop goes 1, 2, 3
			// and stops; it also stops at chapter 13 or before a chapter with no stages.
			while (this.chapter < 13 && HxDataManager.instance().getStageByAreaId(this.chapter + 1).length > 0 && this.passedAll(this.chapter, passed))
			{
				this.chapter++;
			}
		}
		global::Array rows = HxDataManager.instance().getStageByAreaId(this.chapter);
		global::Array<object> open = new global::Array<object>(), locked = new global::Array<object>();
		bool next = true;
		// At most the first six stages of the chapter are drawn.
		for (int i = 0; i < rows.length && i < 6; i++)
		{
			object row = rows[i];
			string id = Std.@string(Reflect.field(row, "id"));
			bool done = HxTong.has(passed, id);
			DynamicObject gate = HxMain.obj("Name", Std.@string(Reflect.field(row, "name")), "IsComplete", done, "PosX", (float)Runtime.toDouble(Reflect.field(row, "posX")),
				"PosY", (float)Runtime.toDouble(Reflect.field(row, "posY")), "GateId", id, "Activation", Reflect.field(Reflect.field(g, "flags"), id) != null ? 1 : 0,
				"X", (float)Runtime.toDouble(Reflect.field(row, "x")), "Y", (float)Runtime.toDouble(Reflect.field(row, "y")));
			(done || next ? open : locked).push(gate);
			// next stays true only while every earlier stage is passed, so the first stage not
			// passed is open and all after it locked: passed, passed, not, not gives open, open,
			// open, locked.
			next = next && done;
		}
		// The open and locked stages go out as two separate lists with the chapter number.
		this.output("HxWeiMing", "Init", HxMain.obj("CurrentChapter", this.chapter, "LockGate", locked, "TotalGate", open));
	}

	static bool has(global::Array list, string id)
	{
		// Comparison is by string form, so an id held as a number still matches the stage's string
		// id.
		for (int i = 0; i < list.length; i++)
		{
			if (Std.@string(list[i]) == id)
			{
				return true;
			}
		}
		return false;
	}

	bool passedAll(int chapter, global::Array passed)
	{
		// A chapter with no stage rows counts as all passed.
		global::Array rows = HxDataManager.instance().getStageByAreaId(chapter);
		for (int i = 0; i < rows.length; i++)
		{
			if (!HxTong.has(passed, Std.@string(Reflect.field(rows[i], "id"))))
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>A stage's card on the sea map: its name and difficulty, and who raised the guild's flag there.</summary>
	string gateInfo(string id)
	{
		object row = HxDataManager.instance().getStageSO(id);
		// A stage with no flag entry shows the not-activated text; otherwise the raiser's name
		// precedes the activated text.
		object by = Reflect.field(Reflect.field(Reflect.field(this.info, "guild"), "flags"), id);
		return "<s:0.042><c:ffffff>" + Std.@string(Reflect.field(row, "name")) + "<n>难度:" + Std.@string(Reflect.field(row, "difficulty")) + "<n>联盟旗帜:" +
			(by == null ? "未激活" : Std.@string(by) + "已激活");
	}

	/// <summary>A dojo challenge: its outcome, then the guild.</summary>
	public virtual void Dchallenge(object v)
	{
		// The reward is read from info before Dinfo replaces it, so the notice reports the reward
		// of the challenge just fought.
		object content = Runtime.eq(Reflect.field(v, "code"), 0) ? Reflect.field(v, "content") : null;
		int reward = content == null ? 0 : Runtime.toInt(Reflect.field(Reflect.field(Reflect.field(this.info, "guild"), "dojo"), "reward"));
		// The same reply is passed on to Dinfo so the pages refresh from its content.
		this.Dinfo(v);
		if (content != null)
		{
			HxMessageManager.Notice(Runtime.eq(Reflect.field(content, "won"), true) ? "挑战成功,获得" + reward + "贝里" : "挑战失败,请邀请盟友助威后再来", default(string));
		}
	}

	static DynamicObject head()
	{
		// Every head gets its own new object at position 0, 0.
		return HxMain.obj("X", 0, "Y", 0);
	}

	/// <summary>The dojo page: the enemy of the role's stage, the members to cheer on or ask, the role's helpers.</summary>
	void showDojo()
	{
		object dojo = Reflect.field(Reflect.field(this.info, "guild"), "dojo");
		// The fight power is at least 1, so the percentage below never divides by zero.
		int progress = Runtime.toInt(Reflect.field(dojo, "progress")), power = System.Math.Max(1, HxRoleUser.instance().getSumFightPower(default(Null<bool>)));
		// Milliseconds left until the next UTC midnight; at 18:00 UTC this gives 6 hours, shown as
		// "06:00:00".
		string rest = HxDate.time_to_string_format(86400000 - HxDate.timestamp_utc % 86400000, "HH:mm:ss");
		// Difficulty is the enemy's power as a percent of the role's: enemy 1500 against power
		// 1000 gives 150.
		this.output("HxDoJo", "EnemyVo", HxMain.obj("Progress", progress, "Name", "第" + progress + "关守将", "Difficulty", Runtime.toInt(Reflect.field(dojo, "enemyPower")) * 100 / power,
			"Reward", Std.@string(Reflect.field(dojo, "reward")) + "贝里", "Quality", Runtime.toInt(Reflect.field(dojo, "quality")), "Map", head(), "RefreshTime", rest,
			"RefreshBtnStatus", Runtime.eq(Reflect.field(dojo, "free"), true), "SelectedQuality", Runtime.toInt(Reflect.field(dojo, "selected"))));
		global::Array members = (global::Array)Reflect.field(dojo, "members");
		global::Array<object> list = new global::Array<object>();
		for (int i = 0; i < members.length; i++)
		{
			object m = members[i];
			// The role's own row is left out of the member list by comparing ids as strings.
			if (Std.@string(Reflect.field(m, "id")) == HxRoleUser.getUserId())
			{
				continue;
			}
			list.push(HxMain.obj("Id", Runtime.toInt(Reflect.field(m, "id")), "Name", Std.@string(Reflect.field(m, "name")), "Progress", Runtime.toInt(Reflect.field(m, "progress")),
				"IsOnline", Runtime.eq(Reflect.field(m, "online"), true), "Status", Runtime.toInt(Reflect.field(m, "status"))));
		}
		this.output("HxDoJo", "MemberList", HxMain.obj("Progress", progress, "MemberInfo", list));
		global::Array helpers = (global::Array)Reflect.field(dojo, "helpers");
		global::Array<object> helps = new global::Array<object>();
		for (int i = 0; i < helpers.length; i++)
		{
			helps.push(HxMain.obj("Id", Runtime.toInt(Reflect.field(helpers[i], "id")), "Name", Std.@string(Reflect.field(helpers[i], "name")),
				"FightPower", Runtime.toInt(Reflect.field(helpers[i], "power")), "Map", head()));
		}
		// AddParam grows by 10 a helper, so three helpers give 30.
		this.output("HxDoJo", "HelpList", HxMain.obj("PlayerVO", HxMain.obj("Name", HxRoleUser.getNickName(), "FightPower", power, "Map", head(), "AddParam", 10 * helpers.length), "List", helps));
		this.output("HxDoJo", "RefreshTime", rest);
	}

	/// <summary>The soul ball's four balls: ball i wakes at 100 i soul and gains a level each 100 soul after that.</summary>
	public const int BALLS = 4, BALL_SOUL = 100;
	/// <summary>
	/// Parallel tables: the ball names by ball index, and the offering ways by index 0 (free), 1
	/// (priced in berry) and 2 (priced in diamonds), matching SoulGain and SoulPrice.
	/// </summary>
	static readonly string[] BallNames = { "攻击", "防御", "生命", "速度" }, SoulWays = { "免费修炼", "贝里修炼", "钻石修炼" };
	static readonly int[] SoulGain = { 10, 20, 50 }, SoulPrice = { 0, 10000, 20 };

	int soul()
	{
		return Runtime.toInt(Reflect.field(Reflect.field(this.info, "guild"), "soul"));
	}

	/// <summary>The level of ball i (0 while asleep).</summary>
	public static int ballLevel(int soul, int i)
	{
		// With 250 soul, ball 0 is level 1+250/100 = 3, ball 1 is 1+150/100 = 2, ball 2 is
		// 1+50/100 = 1, and ball 3 sleeps since 250 < 300.
		return soul < BALL_SOUL * i ? 0 : 1 + (soul - BALL_SOUL * i) / BALL_SOUL;
	}

	/// <summary>The soul page: the balls, the guild's soul and bonuses, the members' offerings, the offerings left today.</summary>
	void showSoul()
	{
		int soul = this.soul();
		global::Array<object> balls = new global::Array<object>();
		global::Array<object> bonus = new global::Array<object>();
		// Wake thresholds rise with i, so once one ball sleeps the rest do too, and the loop stops
		// there.
		for (int i = 0; i < BALLS && ballLevel(soul, i) > 0; i++)
		{
			balls.push(HxMain.obj("Shinning", 1, "Level", ballLevel(soul, i)));
			bonus.push(BallNames[i] + ballLevel(soul, i) + "%");
		}
		this.output("HxWuhon", "SoulInfo", HxMain.obj("BallInfo", balls, "TongSoulNum", Std.@string(soul), "TongAddtion", bonus));
		global::Array members = (global::Array)Reflect.field(Reflect.field(this.info, "guild"), "members");
		global::Array<object> list = new global::Array<object>();
		for (int i = 0; i < members.length; i++)
		{
			list.push(HxMain.obj("Duty", HxTong.duty(Reflect.field(members[i], "duty")), "Name", Std.@string(Reflect.field(members[i], "name")),
				"SoulExploit", Std.@string(Reflect.field(members[i], "soulExploit"))));
		}
		this.output("HxWuhon", "MemberInfo", list);
		global::Array left = (global::Array)Reflect.field(Reflect.field(this.info, "self"), "soulLeft");
		// soulLeft holds the offerings left today for ways 0 to 2; each way's button is on while
		// its count is above 0.
		this.output("HxWuhon", "SoulStrengthenBtnState", new global::Array<object>(new object[] { Runtime.toInt(left[0]) > 0, Runtime.toInt(left[1]) > 0, Runtime.toInt(left[2]) > 0 }));
	}

	/// <summary>The information page: the guild, its notice, its members and the role's own line.</summary>
	void showInfo()
	{
		object g = Reflect.field(this.info, "guild"), self = Reflect.field(this.info, "self");
		this.output("HxTongInfo", "TongInfo", HxMain.obj("Id", Runtime.toInt(Reflect.field(g, "id")), "Name", Std.@string(Reflect.field(g, "name")),
			"Owner", Std.@string(Reflect.field(g, "owner")), "Nums", Std.@string(Reflect.field(g, "size")) + "/20",
			"Exp", Std.@string(Reflect.field(g, "exp")) + "/" + Std.@string(Reflect.field(g, "maxExp")), "Level", Runtime.toInt(Reflect.field(g, "level")),
			"Camp", Runtime.toInt(Reflect.field(g, "camp"))));
		this.output("HxTongInfo", "NoticeInfo", Std.@string(Reflect.field(g, "notice")));
		global::Array members = (global::Array)Reflect.field(g, "members");
		global::Array<object> vos = new global::Array<object>();
		for (int i = 0; i < members.length; i++)
		{
			object m = members[i];
			vos.push(HxMain.obj("Name", Std.@string(Reflect.field(m, "name")), "Ocupation", HxTong.duty(Reflect.field(m, "duty")), "Level", Runtime.toInt(Reflect.field(m, "level")),
				"AllDevote", Runtime.toInt(Reflect.field(m, "allDevote")), "TodayDevote", Runtime.toInt(Reflect.field(m, "todayDevote")),
				"LoginTime", HxDate.time_to_string_e8(Runtime.toDouble(Reflect.field(m, "loginTime"))), "PlayerId", Runtime.toInt(Reflect.field(m, "playerId"))));
		}
		this.output("HxTongInfo", "MemberInfo", HxMain.obj("Vos", vos, "Size", members.length));
		// Duty 1 is the leader, as duty() names it; only the leader gets the notice button.
		bool leader = Runtime.toInt(Reflect.field(self, "duty")) == 1;
		// SalaryStatus stays true until the reply marks the salary as taken today.
		this.output("HxTongInfo", "PersonalInfo", HxMain.obj("Name", HxRoleUser.getNickName(), "Ocupation", HxTong.duty(Reflect.field(self, "duty")),
			"OcupationInt", Runtime.toInt(Reflect.field(self, "duty")), "Level", HxRoleUser.instance().getLevel(), "AllDevote", Runtime.toInt(Reflect.field(self, "devote")),
			"TodayDevote", Runtime.toInt(Reflect.field(self, "todayDevote")), "Salary", Std.@string(Reflect.field(self, "salary")) + "贝里",
			"SalaryStatus", !Runtime.eq(Reflect.field(self, "salaryTaken"), true), "NoticeBtnStatus", leader));
	}

	static string duty(object d)
	{
		return Runtime.toInt(d) == 1 ? "盟主" : "成员";
	}

	/// <summary>The dynamic page: the applications (to the leader) and the guild's log.</summary>
	void showDynamic()
	{
		object g = Reflect.field(this.info, "guild");
		global::Array applies = (global::Array)Reflect.field(g, "applies");
		global::Array<object> list = new global::Array<object>();
		bool leader = Runtime.toInt(Reflect.field(Reflect.field(this.info, "self"), "duty")) == 1;
		// A member who is not the leader gets an empty application list.
		for (int i = 0; leader && i < applies.length; i++)
		{
			list.push(HxMain.obj("Id", Runtime.toInt(Reflect.field(applies[i], "id")), "Name", Std.@string(Reflect.field(applies[i], "name")),
				"Level", Runtime.toInt(Reflect.field(applies[i], "level"))));
		}
		this.output("HxDynamic", "MemberInfo", list);
		global::Array log = (global::Array)Reflect.field(g, "log");
		string text = "<s:0.042><c:ffffff>";
		// The log is written in the reverse of its stored order, one entry a line.
		for (int i = log.length - 1; i >= 0; i--)
		{
			text += Std.@string(log[i]) + "<n>";
		}
		this.output("HxDynamic", "DynamicInfo", text);
	}

	/// <summary>The guild list: the block of five pages from startPage.</summary>
	public virtual void Dlist(object v)
	{
		object content = HxMessageManager.content(v);
		if (content == null || !this.open)
		{
			return;
		}
		// The whole list is replaced while startPage is kept, so the same block is redrawn.
		this.guilds = (global::Array)Reflect.field(content, "guilds");
		this.showList();
	}

	/// <summary>An application made or withdrawn: the list's button of that guild.</summary>
	public virtual void Dapply(object v)
	{
		object content = HxMessageManager.content(v);
		if (content == null || !this.open)
		{
			return;
		}
		this.guilds = (global::Array)Reflect.field(content, "guilds");
		// Only the guild applied to last has its button changed, its status set from the new
		// applied flag.
		for (int i = 0; i < this.guilds.length; i++)
		{
			object g = this.guilds[i];
			if (Runtime.toInt(Reflect.field(g, "id")) == this.applied)
			{
				HxMain.output("HxJoinGuildScene", "Gang", "ChangeBtn", HxMain.obj("Rank", Runtime.toInt(Reflect.field(g, "rank")), "Status", !Runtime.eq(Reflect.field(g, "applied"), true)));
			}
		}
	}

	void showList()
	{
		global::Array<object> items = new global::Array<object>();
		// startPage 6 gives first 40, so rows 40 to 79 (pages 6 to 10) are drawn, fewer when the
		// list ends sooner.
		int first = (this.startPage - 1) * PAGE_ROWS;
		for (int i = first; i < this.guilds.length && i < first + PAGE_ROWS * BLOCK_PAGES; i++)
		{
			object g = this.guilds[i];
			items.push(HxMain.obj("GangId", Runtime.toInt(Reflect.field(g, "id")), "GangName", Std.@string(Reflect.field(g, "name")), "Level", Runtime.toInt(Reflect.field(g, "level")),
				"MasterName", Std.@string(Reflect.field(g, "master")), "MemberSize", Std.@string(Reflect.field(g, "size")) + "/20", "Rank", Runtime.toInt(Reflect.field(g, "rank")),
				"CampId", Runtime.toInt(Reflect.field(g, "camp")), "Status", !Runtime.eq(Reflect.field(g, "applied"), true),
				"BtnStatus", !Runtime.eq(Reflect.field(g, "applied"), true)));
		}
		// Pages are rounded up and at least 1: 17 guilds give (17+7)/8 = 3, an empty list gives 1.
		int maxPage = System.Math.Max(1, (this.guilds.length + PAGE_ROWS - 1) / PAGE_ROWS);
		HxMain.output("HxJoinGuildScene", "Gang", "Init", HxMain.obj("Items", items, "ItemsLength", items.length, "MaxPage", maxPage, "StartPage", this.startPage));
	}

	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom")), things = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		if (from == "UIGangEscort")
		{
			// Escort events go whole to HxGangEscort, before any check on the guild.
			HxGangEscort.instance().event_in(v);
			return;
		}
		// Without a guild, showing any of the four pages gives only a notice.
		if (things == "Show" && (from == "UIWuhon" || from == "UIWeiMing" || from == "UIDoJo" || from == "UIDynamic") && Reflect.field(this.info, "guild") == null)
		{
			// The guild's pages under the list: without a guild they have nothing to show.
			HxMessageManager.Notice("您还没有加入联盟", default(string));
			return;
		}
		switch (from + "/" + things)
		{
			case "UIGang/Hide":
			case "UITongPanel/Hide":
				this.open = false;
				// What gets hidden follows shown: the list scene or the guild's panel.
				if (this.shown == "List")
				{
					HxMain.output("HxJoinGuildScene", "Gang", "Hide", 0);
				}
				else
				{
					this.output("HxTongPanel", "Hide", null);
				}
				break;
			case "UICreateGang/Create":
				HxMain.output("HxAcceptCreateGuild", "Gang", "Show", null);
				break;
			case "UITips/Hide":
				HxMain.output("HxAcceptCreateGuild", "Gang", "Hide", null);
				break;
			case "UITips/Create":
				// The name is trimmed; a blank one gives a notice and no request.
				string name = Std.@string(Reflect.field(param, "GangName")).Trim();
				if (name == "")
				{
					HxMessageManager.Notice("请输入联盟名称", default(string));
					return;
				}
				HxMessageManager.send(HxMessageCode.GUILD_CREATE, HxMain.obj("name", name, "type", Runtime.toInt(Reflect.field(param, "Operate"))));
				break;
			case "UIGangAskIn/ChangePage":
				// The page is held at 1 or more but not capped above; showList then draws whatever
				// rows exist from there.
				this.startPage = System.Math.Max(1, Runtime.toInt(param));
				this.showList();
				break;
			case "UIGangAskIn/Apply":
				// Kept so Dapply can find this guild's button in the reply.
				this.applied = Runtime.toInt(Reflect.field(param, "GangId"));
				HxMessageManager.send(HxMessageCode.GUILD_APPLY, HxMain.obj("id", this.applied, "operate", Runtime.toInt(Reflect.field(param, "Operate"))));
				break;
			case "UITongInfo/Show":
				this.output("HxTongInfo", "Show", null);
				break;
			case "UITongInfo/MemberInfo":
				// A member's equipment: the equipment window (found by name, as HxMain finds modules) shows it.
				object check = HxMain.module("HxCheckEquip");
				if (check != null)
				{
					// The event is passed by reflection to that module's event_in; when no such
					// module is found nothing happens.
					Runtime.callField(check, "event_in", Runtime.hash("event_in"), new global::Array<object>(new object[] { HxMain.evt("UIGameContainer", "GameContainer", "ViewEquip", param) }));
				}
				break;
			case "UITongInfo/GetSalary":
				HxMessageManager.send(HxMessageCode.GUILD_SALARY, null);
				break;
			case "UITongInfo/EditNotice":
				// Only the guild's pages edit the notice (a text box elsewhere may post the same event).
				if (this.shown == "Tong")
				{
					HxMessageManager.send(HxMessageCode.GUILD_NOTICE, HxMain.obj("notice", Std.@string(Reflect.field(param, "Notice"))));
				}
				break;
			case "UITongInfo/TongInviteNotice":
				HxMessageManager.send(HxMessageCode.GUILD_RECRUIT, null);
				break;
			case "UITongInfo/KickOut":
				HxMessageManager.send(HxMessageCode.GUILD_KICK, HxMain.obj("playerId", Runtime.toInt(param)));
				break;
			case "UITongInfo/LeaderGiven":
				HxMessageManager.send(HxMessageCode.GUILD_LEADER, HxMain.obj("playerId", Runtime.toInt(param)));
				break;
			case "UITongInfo/LeaveTong":
				HxMessageManager.send(HxMessageCode.GUILD_LEAVE, null);
				break;
			case "UITongInfo/TongDelete":
				HxMessageManager.send(HxMessageCode.GUILD_DISMISS, null);
				break;
			case "UIWuhon/Show":
				this.showSoul();
				this.output("HxWuhon", "Show", null);
				break;
			case "UIWuhon/StrengthenWindowInfo":
				// way picks the title, price, gain and today's count from the parallel tables; way
				// 0 shows no cost.
				int way = Runtime.toInt(param);
				this.output("HxWuhon", "StrengthenWindowInfo", HxMain.obj("Title", SoulWays[way], "CostInfo", way == 0 ? "" : "花费" + SoulPrice[way] + (way == 1 ? "贝里" : "钻石"),
					"TimesLeft", "今日剩余次数:" + Std.@string(((global::Array)Reflect.field(Reflect.field(this.info, "self"), "soulLeft"))[way]), "GetInfo", "获得" + SoulGain[way] + "点武魂"));
				break;
			case "UIWuhon/WuhonStrengthen":
				HxMessageManager.send(HxMessageCode.GUILD_SOUL, HxMain.obj("type", Runtime.toInt(param)));
				break;
			case "UIWuhon/BallInfo":
				// With 250 soul, ball 1 needs 100 - (150 % 100) = 50 more soul for its next level.
				int ball = Runtime.toInt(param), level = ballLevel(this.soul(), ball);
				this.output("HxWuhon", "BallInfo", HxMain.obj("Title", BallNames[ball] + "之魂 LV." + level, "Text", BallNames[ball] + "+" + level + "%",
					"NextLvNeed", "升级还需" + (BALL_SOUL - (this.soul() - BALL_SOUL * ball) % BALL_SOUL) + "武魂"));
				break;
			case "UIWeiMing/Show":
				this.showWeiming();
				this.output("HxWeiMing", "Show", null);
				break;
			case "UIWeiMing/ChangePage":
				int page = Runtime.toInt(param);
				// Only a page of 1 or more whose chapter has stages is taken; otherwise the
				// current chapter is redrawn.
				if (page >= 1 && HxDataManager.instance().getStageByAreaId(page).length > 0)
				{
					this.chapter = page;
				}
				this.showWeiming();
				break;
			case "UIWeiMing/Activation":
				HxMessageManager.send(HxMessageCode.GUILD_FLAG, HxMain.obj("gateId", Std.@string(param)));
				break;
			case "UIWeiMing/CheckGateInfo":
				this.output("HxWeiMing", "CheckGateInfo", this.gateInfo(Std.@string(param)));
				break;
			case "UIDoJo/Show":
				this.showDojo();
				this.output("HxDoJo", "Show", null);
				break;
			case "UIDoJo/EnemyQualitySelect":
				HxMessageManager.send(HxMessageCode.DOJO_SELECT, HxMain.obj("quality", Runtime.toInt(Reflect.field(param, "EnemyQuality"))));
				break;
			case "UIDoJo/EnemyLvUpNotice":
				this.output("HxDoJo", "EnemyLvUpNotice", HxMain.obj("Content", "是否花费10钻石提升敌人品质?"));
				break;
			case "UIDoJo/FamousGeneralNotice":
				this.output("HxDoJo", "FamousGeneralNotice", HxMain.obj("Content", "是否花费20钻石请名将助阵?"));
				break;
			case "UIDoJo/FamousGeneral":
				HxMessageManager.send(HxMessageCode.DOJO_GENERAL, null);
				break;
			case "UIDoJo/EnemyLvUp":
				HxMessageManager.send(HxMessageCode.DOJO_RAISE, HxMain.obj("type", Std.@string(Reflect.field(param, "Type"))));
				break;
			case "UIDoJo/StartChallenge":
				HxMessageManager.send(HxMessageCode.DOJO_CHALLENGE, null);
				break;
			case "UIDoJo/Help":
			case "UIDoJo/RequireHelp":
			case "UIDoJo/RefuseHelp":
				// The three events share one request shape; things picks the message code.
				HxMessageManager.send(things == "Help" ? HxMessageCode.DOJO_HELP : things == "RequireHelp" ? HxMessageCode.DOJO_ASK : HxMessageCode.DOJO_REFUSE,
					HxMain.obj("memberId", Runtime.toInt(Reflect.field(param, "MemberId"))));
				break;
			case "UIDynamic/Show":
				this.showDynamic();
				this.output("HxDynamic", "Show", null);
				break;
			case "UIDynamic/Answer":
				HxMessageManager.send(HxMessageCode.GUILD_ANSWER, HxMain.obj("playerId", Runtime.toInt(Reflect.field(param, "playerId")), "join", Runtime.toInt(Reflect.field(param, "join"))));
				break;
			default:
				// Events no case takes are only logged.
				HxMessageManager.print("HxTong: nothing takes " + from + "/" + things);
				break;
		}
	}
}
