using System;
using haxe.lang;

/// <summary>
/// The main scene: opens its menu and top bar, and once the role has arrived sends the menu (the
/// windows open at the role's level), the new-feature panel (up to three that open next; opened at
/// the start, and filled at once, before its first frame takes the input layer), the new-feature pop
/// when a new level opens a feature (C_NewSystem, filled once it is built; its close opens the
/// feature; one panel at a time), the left box's
/// timers, the missions and the buff icons. Takes the main scene's own clicks (node "GameMenu").
/// </summary>
public class HxMainMenu : haxe.lang.HxObject
{
	public static HxMainMenu m_instance;

	/// <summary>The hero window's type for CheckOpen.</summary>
	public const int TYPE_USER = HxWinIds.WIN_PeopleProperty;

	/// <summary>The heroes are there (the role has arrived).</summary>
	public static bool heroOpen;

	/// <summary>The role's active buffs: the buff table's rows with their endTime.</summary>
	public global::Array<object> buffs = new global::Array<object>();

	/// <summary>The level the menu was sent for last (0 before the first), and its buttons; the features that open next, that a new level opened; the new-feature panel is up, is due.</summary>
	int shownLevel, shownButtons;
	global::Array<object> next = new global::Array<object>(), reached = new global::Array<object>();
	bool previewOpen, previewDue;

	/// <summary>The left box's timers as the role read gave them, and the time on their clock: the read's, a second more each second of game time.</summary>
	object timers;
	double timersAt;

	public HxMainMenu()
	{
	}

	public static HxMainMenu instance()
	{
		if (HxMainMenu.m_instance == null)
		{
			HxMainMenu.m_instance = new HxMainMenu();
		}
		return HxMainMenu.m_instance;
	}

	public virtual void init()
	{
		HxMainMenu.heroOpen = false;
		this.buffs = new global::Array<object>();
		this.shownLevel = 0;
		this.shownButtons = 0;
		this.previewOpen = false;
		this.previewDue = false;
		this.reached = new global::Array<object>();
		HxCreate.open(null, HxWinIds.WIN_GameMenu);
		HxCreate.open(null, HxWinIds.WIN_MainSceneTopInfo);
		HxCreate.open(null, HxWinIds.WIN_Mission);
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "GameMenu", things, param);
	}

	/// <summary>
	/// content: the role's reply {profile, purse, buffs, timers, tasks}.
	/// </summary>
	public virtual void roleReady(object content)
	{
		HxMainMenu.heroOpen = true;
		int level = HxRoleUser.instance().getLevel();
		global::Array<object> open = new global::Array<object>();
		global::Array<object> next = new global::Array<object>();
		foreach (object row in HxArraySort.sortArrayByKeys(HxDataManager.instance().getMenuConfig(), new global::Array<object>(new object[] { "level" }), new global::Array<int>(new int[] { HxArraySort.NUMERIC | HxArraySort.ASC })))
		{
			DynamicObject item = new DynamicObject();
			foreach (string key in new string[] { "id", "x", "y", "w", "h" })
			{
				Reflect.setField(item, key, Runtime.toInt(Reflect.field(row, key)));
			}
			if (Runtime.toInt(Reflect.field(row, "level")) <= level)
			{
				open.push(item);
				this.previewDue = this.previewDue || this.shownLevel == 0;
				if (this.shownLevel > 0 && Runtime.toInt(Reflect.field(row, "level")) > this.shownLevel)
				{
					Reflect.setField(item, "des", Std.@string(Reflect.field(row, "name")));
					this.reached.push(item);
				}
			}
			else if (next.length < 3)
			{
				Reflect.setField(item, "des", "Lv." + Std.@string(Reflect.field(row, "level")) + " " + Std.@string(Reflect.field(row, "name")));
				Reflect.setField(item, "scalseX", 1.0);
				Reflect.setField(item, "scalseY", 1.0);
				Reflect.setField(item, "IsCreat", 0.0);
				next.push(item);
			}
		}
		// Past the last feature, the first panel has nothing to show.
		this.previewDue = this.previewDue && next.length > 0;
		// The menu builds its buttons on each Init and each VipTable: sent again only when a new level opens a button.
		if (open.length != this.shownButtons)
		{
			this.output("HxGameMenuAccept", "Init", open);
		}
		if (this.shownLevel == 0)
		{
			this.output("HxGameMenuAccept", "VipTable", HxVipTable.turntables());
		}
		this.shownButtons = open.length;
		// The level gift waits for the first panel: its close gives the input layer back to the one it took.
		if (!this.previewDue && !this.previewOpen)
		{
			HxPointGift.instance().check();
		}
		this.timers = Reflect.field(content, "timers");
		this.timersAt = HxDate.timestamp_utc;
		this.sendTimers();
		HxTimer.Register(this);
		this.sendMissions((global::Array)Reflect.field(content, "tasks"));
		this.sendBuffs((global::Array)Reflect.field(content, "buffs"));
		this.shownLevel = level;
		this.next = next;
		this.showPreview();
	}

	/// <summary>One panel at a time: a second would take the first's input layer as the one to give back.</summary>
	void showPreview()
	{
		if (this.previewDue && !this.previewOpen)
		{
			this.previewOpen = true;
			this.previewDue = false;
			HxCreate.open(null, HxWinIds.WIN_NewMenu);
			this.output("HxGameNewMenuAccept", "Init", this.next);
			this.output("HxGameNewMenuAccept", "Show", null);
		}
		else if (this.reached.length > 0 && !this.previewOpen)
		{
			HxCreate.open(this, HxWinIds.WIN_NewSystem, this.reached);
			this.reached = new global::Array<object>();
		}
	}

	/// <summary>
	/// The new-feature pop is built: the features the new level opened (it shows the first).
	/// </summary>
	public virtual void UICreated(object mark)
	{
		this.output("HxGameNewMenuAccept", "Init", Reflect.field(mark, "Param"));
		this.output("HxGameNewMenuAccept", "Show", null);
	}

	string left(string key)
	{
		object end = Reflect.field(this.timers, key);
		double rest = Runtime.toDouble(end) - this.timersAt;
		return rest > 0 ? HxDate.time_to_string_format(rest, "HH:mm:ss") : key == "Online" && end != null ? "00:00:00" : "";
	}

	/// <summary>Each second of game time: the timers count down.</summary>
	public virtual void TimeRunning(int seconds)
	{
		this.timersAt += 1000;
		this.sendTimers();
	}

	/// <summary>The online reward's seconds left (0: one to take; -1: the day's last is taken), from its window's read.</summary>
	public virtual void onlineLeft(int seconds)
	{
		Reflect.setField(this.timers, "Online", seconds < 0 ? null : (object)(this.timersAt + seconds * 1000.0));
		this.sendTimers();
	}

	/// <summary>
	/// timers: the end times (ms) of Duel, Online, Strengthen, Experience, BlackStore; a past or
	/// absent one shows no time, but a past Online shows 00:00:00 (its reward is there to take).
	/// </summary>
	void sendTimers()
	{
		DynamicObject box = new DynamicObject();
		foreach (string key in new string[] { "Duel", "Online", "Strengthen", "Experience", "BlackStore" })
		{
			DynamicObject one = new DynamicObject();
			Reflect.setField(one, "Time", this.left(key));
			Reflect.setField(box, key, one);
		}
		HxMain.output("HxMainScenceInit", "Main_Scence_Init", "Left_Info_Box_Init", box);
		global::Array<object> icons = new global::Array<object>();
		foreach (object[] pair in new object[][] { new object[] { HxWinIds.WIN_FireFight, "Duel" }, new object[] { HxWinIds.WIN_HangUp, "Experience" }, new object[] { HxWinIds.WIN_OnlineReward, "Online" } })
		{
			DynamicObject icon = new DynamicObject();
			Reflect.setField(icon, "WinId", pair[0]);
			Reflect.setField(icon, "Time", this.left((string)pair[1]));
			Reflect.setField(icon, "IconType", 0);
			icons.push(icon);
		}
		this.output("HxLeft_Info", "Init", icons);
	}

	/// <summary>
	/// tasks: [{id, state}], shown with the task table's type, name and content.
	/// </summary>
	void sendMissions(global::Array tasks)
	{
		global::Array<object> ids = new global::Array<object>();
		foreach (object task in tasks ?? new global::Array<object>())
		{
			ids.push(Reflect.field(task, "id"));
		}
		global::Array rows = HxDataManager.instance().getTaskByIds(ids);
		global::Array<object> missions = new global::Array<object>();
		foreach (object task in tasks ?? new global::Array<object>())
		{
			object row = rows.__get(HxArraySort.GetArrayIndex(rows, Reflect.field(task, "id"), "id"));
			DynamicObject mission = new DynamicObject();
			Reflect.setField(mission, "Id", Reflect.field(task, "id"));
			Reflect.setField(mission, "State", Reflect.field(task, "state"));
			Reflect.setField(mission, "Type", Reflect.field(row, "type"));
			Reflect.setField(mission, "TaskName", Reflect.field(row, "name"));
			Reflect.setField(mission, "Content", Reflect.field(row, "content"));
			missions.push(mission);
		}
		HxMain.output("HxMainScenceInit", "Main_Scence_Init", "Mission_List_Init", missions);
	}

	/// <summary>
	/// buffs: [{id, endTime}]; the ones still running show their icon.
	/// </summary>
	void sendBuffs(global::Array running)
	{
		global::Array<object> ids = new global::Array<object>();
		foreach (object buff in running ?? new global::Array<object>())
		{
			ids.push(Reflect.field(buff, "id"));
		}
		global::Array rows = HxDataManager.instance().getBuffByIds(ids);
		this.buffs = new global::Array<object>();
		global::Array<object> icons = new global::Array<object>();
		foreach (object buff in running ?? new global::Array<object>())
		{
			object row = rows.__get(HxArraySort.GetArrayIndex(rows, Reflect.field(buff, "id"), "id"));
			if (row == null || Runtime.toDouble(Reflect.field(buff, "endTime")) <= HxDate.timestamp_utc)
			{
				continue;
			}
			Reflect.setField(row, "endTime", Reflect.field(buff, "endTime"));
			this.buffs.push(row);
			DynamicObject icon = new DynamicObject();
			Reflect.setField(icon, "X", Reflect.field(row, "X"));
			Reflect.setField(icon, "Y", Reflect.field(row, "Y"));
			icons.push(icon);
		}
		this.output("HxBuffDrug", "Show", icons);
	}

	/// <summary>
	/// Whether window type is open at the role's level (a window not in the menu table is); when
	/// closed and tip is set, the tip says the level it opens at.
	/// </summary>
	public static object CheckOpen(int type, Null<bool> tip, Null<int> unused)
	{
		global::Array rows = HxDataManager.instance().getMenuConfig();
		object row = rows.__get(HxArraySort.GetArrayIndex(rows, type, "id"));
		if (row == null || Runtime.toInt(Reflect.field(row, "level")) <= HxRoleUser.instance().getLevel())
		{
			return true;
		}
		if (tip.hasValue && tip.value)
		{
			HxMessageManager.Notice("Lv." + Std.@string(Reflect.field(row, "level")), default(string));
		}
		return false;
	}

	/// <summary>
	/// Switches the main scene's camera (to the named scene).
	/// </summary>
	public virtual void cameraCloseOrOpen(string name)
	{
		HxMain.output("HxMainSenceCamera", "MainSenceCamera", "on_switch_cam", name);
	}

	/// <summary>
	/// UIBuffDrug/Click (the icon's index) tips the buff and its time left; UIGameMenu/Done: the
	/// new-feature panel closed (the screen does it), one due shows. Others are logged.
	/// </summary>
	public virtual void event_in(object v)
	{
		object from = Reflect.field(v, "EventFrom");
		object things = Reflect.field(v, "EventThingsName");
		if (Runtime.eq(from, "UIBuffDrug") && Runtime.eq(things, "Click"))
		{
			object buff = this.buffs.__get(Runtime.toInt(Reflect.field(v, "EventParam")));
			if (buff != null)
			{
				double rest = System.Math.Max(0, Runtime.toDouble(Reflect.field(buff, "endTime")) - HxDate.timestamp_utc);
				HxMessageManager.Notice(Std.@string(Reflect.field(buff, "name")) + " " + (int)(rest / 3600000) + HxDate.time_to_string_format(rest, ":mm:ss"), default(string));
			}
		}
		else if (Runtime.eq(from, "UIPointGift"))
		{
			HxPointGift.instance().event_in(v);
		}
		else if (Runtime.eq(from, "UIGameMenu") && Runtime.eq(things, "Done"))
		{
			this.previewOpen = false;
			this.showPreview();
			HxPointGift.instance().check();
		}
		else
		{
			HxMessageManager.print("HxMainMenu: no action for " + Std.@string(from) + "/" + Std.@string(things));
		}
	}
}
