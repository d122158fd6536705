using System;
using haxe.lang;

/// <summary>
/// Become stronger: the ways to more power, each leading to its screen, and the coming features
/// (the menu's functions by the level they open at), each with its level and whether the role has
/// reached it.
/// </summary>
public class HxBecomeStrong : haxe.lang.HxObject
{
	public static HxBecomeStrong m_instance;

	/// <summary>Each way's screen: the Menu EventFrom that opens it, and its id in the menu table (the level it opens at).</summary>
	static readonly string[][] Screens = {
		new string[] { "BattleArray", "UIMenuLineUp", "4" }, new string[] { "PeopleProperty", "UIMenuPeopleProperty", "2" }, new string[] { "GatherHero", "UIMenuGatherHero", "3" },
		new string[] { "Tattoo", "UIMenuTattoo", "14" }, new string[] { "GemInLaid", "UIGemPanel", "32" },
	};

	public HxMain root;

	/// <summary>The menu's functions, by the level they open at.</summary>
	global::Array functions;

	public HxBecomeStrong()
	{
	}

	public static HxBecomeStrong instance()
	{
		if (HxBecomeStrong.m_instance == null || HxBecomeStrong.m_instance.root != HxMain.root)
		{
			HxBecomeStrong.m_instance = new HxBecomeStrong();
			HxBecomeStrong.m_instance.root = HxMain.root;
		}
		return HxBecomeStrong.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "BecomeStrong", things, param);
	}

	public virtual void MenuOpen()
	{
		HxCreate.open(this, HxWinIds.WIN_BecomeStrong);
	}

	public virtual void UICreated(object mark)
	{
		this.functions = HxArraySort.sortArrayByKeys(HxDataManager.instance().getMenuConfig(), new global::Array<object>(new object[] { "level" }), new global::Array<int>(new int[] { HxArraySort.NUMERIC | HxArraySort.ASC }));
		global::Array<object> labels = new global::Array<object>();
		for (int i = 0; i < this.functions.length; i++)
		{
			labels.push(Std.@string(Reflect.field(this.functions[i], "name")));
		}
		this.output("HxBecomeStrongShowClose", "Show", null);
		this.output("HxBecomeStrong_Init", "Init", labels);
	}

	public virtual void event_in(object v)
	{
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		if (things == "Functionstate" && this.functions != null)
		{
			// The page sends the row as a string, a row itself as a number.
			int index;
			if (int.TryParse(Std.@string(param), out index) && index >= 0 && index < this.functions.length)
			{
				object f = this.functions[index];
				int level = Runtime.toInt(Reflect.field(f, "level"));
				bool open = HxRoleUser.instance().getLevel() >= level;
				this.output("HxBecomeStrong_Functionstate_Init", "Functionstate", "<s:0.042><c:ffffff>" + Std.@string(Reflect.field(f, "name")) + "<n>开放等级:" + level + "级<n>" +
					(open ? "<c:00ff00>已开启" : "<c:ff0000>未开启"));
			}
		}
		else if (things == "Launch")
		{
			foreach (string[] screen in Screens)
			{
				if (screen[0] == Std.@string(param) && (bool)HxMainMenu.CheckOpen(int.Parse(screen[2]), new Null<bool>(true, true), default(Null<int>)))
				{
					this.output("HxBecomeStrongShowClose", "Hide", null);
					HxMain.root.event_in(HxMain.evt(screen[1], "Menu", "Show", null));
				}
			}
		}
		else if (things == "Hide")
		{
			this.output("HxBecomeStrongShowClose", "Hide", null);
		}
	}
}
