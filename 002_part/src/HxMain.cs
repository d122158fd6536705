using System;
using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// The root of the logic layer. CoreMain makes it, gives it the player's account (Login_in, before
/// init), starts it (init) and feeds it: the screens' events (event_in), the server's replies
/// (php_in), the static data (data_in) and the frames (every_frame). The modules answer the screens
/// through event_out/event_out_asyn, which hand the event to MainMc unchanged.
/// Modules are found by class name (as Haxe's Type.resolveClass does), so a module whose class is
/// not in the build yet is skipped and its events are logged.
/// </summary>
public class HxMain : haxe.lang.HxObject
{
	/// <summary>
	/// The running root; the static helpers (HxCreate, HxLoading, HxMessageManager, HxDataManager)
	/// reach MainMc through it.
	/// </summary>
	public static HxMain root;

	public CoreMain MainMc;

	/// <summary>
	/// The saved wing setting from Login_in, for the title module.
	/// </summary>
	public object showWing;

	/// <summary>
	/// Screen events by EventNode: the module whose event_in takes them.
	/// </summary>
	static readonly Dictionary<string, string> Nodes = new Dictionary<string, string> {
		{ "Toy", "HxToy" }, { "PeopleProperty", "HxPeopleProperty" }, { "PersonQualityLvUp", "HxPeopleProperty" },
		{ "HeroStarUp", "HxPeopleProperty" }, { "SenceDialogue", "HxStoryManager" }, { "GameMenu", "HxMainMenu" },
		{ "GameLevels", "HxWorldMap" }, { "MainTaskScence", "HxDuplicate" },
	};

	/// <summary>
	/// "Menu"/"Show" events by EventFrom: the module and the method that opens the window (and its
	/// argument, if any: the hero window's -1 keeps its selection).
	/// </summary>
	static readonly Dictionary<string, string[]> Menus = new Dictionary<string, string[]> {
		{ "UIToy", new string[] { "HxToy", "toyInit" } },
		{ "UIMenuPeopleProperty", new string[] { "HxPeopleProperty", "MenuOpen", "-1" } },
		{ "UIGameLevels", new string[] { "HxWorldMap", "MenuOpen" } },
	};

	/// <summary>
	/// Server replies by message code: the module and its handler.
	/// </summary>
	static readonly Dictionary<string, string[]> Replies = new Dictionary<string, string[]> {
		{ HxMessageCode.USER_INFO, new string[] { "HxRoleUser", "DuserInfo" } },
		{ HxMessageCode.USER_PURSE, new string[] { "HxRoleUser", "DrefreshPurse" } },
		{ HxMessageCode.TOY_INIT, new string[] { "HxToy", "DtoyInit" } },
		{ HxMessageCode.TOY_LOTTERY, new string[] { "HxToy", "Dlottery" } },
		{ HxMessageCode.TOY_CLEAN_LOTTERY, new string[] { "HxToy", "DtoyInit" } },
		{ HxMessageCode.TOY_CALLHERO_INIT, new string[] { "HxToy", "DcallheroInit" } },
		{ HxMessageCode.TOY_CALLHERO, new string[] { "HxToy", "Dcallhero" } },
		{ HxMessageCode.TOY_ALCHEMY, new string[] { "HxToy", "DalchemyInit" } },
		{ HxMessageCode.TOY_COMPOSE, new string[] { "HxToy", "DcomposeDrug" } },
		{ HxMessageCode.TOY_SELL_SP, new string[] { "HxToy", "DsellPiece" } },
		{ HxMessageCode.U_UPDATE_QUALITY, new string[] { "HxPeopleProperty", "D_CodeQualityUp" } },
		{ HxMessageCode.U_UPDATE_STAR, new string[] { "HxPeopleProperty", "D_CodeStarUp" } },
		{ HxMessageCode.INIT_HEROTITLE, new string[] { "HxPeopleProperty", "DinitHeroTitle" } },
		{ HxMessageCode.ACTIVITE_HEROTITLE, new string[] { "HxPeopleProperty", "DactiviteHeroTitle" } },
		{ HxMessageCode.GET_STAR_REWARD, new string[] { "HxWorldMapControl", "DgetStarReward" } },
		{ HxMessageCode.USER_TOLLGATE_DATA, new string[] { "HxWorldMapControl", "DgetMapUserData" } },
		{ HxMessageCode.TOLLGATE_INFO, new string[] { "HxTollgateManager", "DtollgateInfo" } },
		{ HxMessageCode.TOLLGATE_PASS, new string[] { "HxDuplicate", "DfirstPass" } },
		{ HxMessageCode.HERO_LIST, new string[] { "Hx_Hero_HeroManager", "DheroList" } },
		{ HxMessageCode.BAG_LIST, new string[] { "HxBagControl", "DbagList" } },
		{ HxMessageCode.TASK_LIST, new string[] { "HxTaskList", "DtaskList" } },
	};

	public HxMain(haxe.lang.EmptyObject empty)
	{
	}

	public HxMain()
	{
		HxMain.root = this;
	}

	/// <summary>
	/// The singleton of a module class (its static instance()), or null when the class is not built.
	/// </summary>
	public static object module(string name)
	{
		Type type = Type.GetType(name);
		System.Reflection.MethodInfo get = type == null ? null : type.GetMethod("instance", Type.EmptyTypes);
		return get == null ? null : get.Invoke(null, null);
	}

	static object call(object o, string method, object arg)
	{
		return Runtime.callField(o, method, Runtime.hash(method), arg == null ? new Array<object>() : new Array<object>(new object[] { arg }));
	}

	/// <summary>
	/// The event shape both ways: {EventType, EventNode, EventFrom, EventThingsName, EventParam}.
	/// </summary>
	public static DynamicObject evt(string from, string node, string thingsName, object param)
	{
		DynamicObject e = new DynamicObject();
		Reflect.setField(e, "EventType", "click");
		Reflect.setField(e, "EventNode", node);
		Reflect.setField(e, "EventFrom", from);
		Reflect.setField(e, "EventThingsName", thingsName);
		Reflect.setField(e, "EventParam", param);
		return e;
	}

	/// <summary>
	/// {account, userId, showWing}; runs before init, so it only keeps them.
	/// </summary>
	public virtual void Login_in(DynamicObject v)
	{
		HxRoleUser.instance().setLogin(Std.@string(Reflect.field(v, "account")), Std.@string(Reflect.field(v, "userId")));
		HxMessage.UserId = Runtime.toInt(Reflect.field(v, "userId"));
		this.showWing = Reflect.field(v, "showWing");
	}

	/// <summary>
	/// Starts the modules, opens the main scene's windows and asks the server for the role; the
	/// main scene fills in when that reply arrives (HxRoleUser.DuserInfo).
	/// </summary>
	public virtual void init()
	{
		HxLaucher.isGameInit = true;
		HxLoading.reset();
		HxTimer.reset();
		HxCreate.reset();
		foreach (string name in new string[] { "HxToy", "HxPeopleProperty", "HxStoryManager" })
		{
			object m = HxMain.module(name);
			if (m != null)
			{
				Reflect.setField(m, "root", this);
				call(m, "init", null);
			}
		}
		Type guideView = Type.GetType("HxNewGuideView");
		if (guideView != null)
		{
			object view = Activator.CreateInstance(guideView);
			Reflect.setField(view, "root", this);
			call(view, "Init", null);
		}
		HxMainMenu.instance().init();
		foreach (string name in new string[] { "Hx_Hero_HeroManager", "HxBagControl", "HxTollgateManager", "HxTaskList" })
		{
			object m = HxMain.module(name);
			if (m != null)
			{
				call(m, "init", null);
			}
		}
		HxRoleUser.instance().sendCodeUserInfo();
	}

	public virtual void every_frame()
	{
		HxTimer.every_frame();
	}

	public virtual void event_in(object v)
	{
		string node = Std.@string(Reflect.field(v, "EventNode"));
		string from = Std.@string(Reflect.field(v, "EventFrom"));
		string[] open;
		if (node == "Create")
		{
			HxCreate.created(v);
		}
		else if (node == "Menu" && Menus.TryGetValue(from, out open) && HxMain.module(open[0]) != null)
		{
			call(HxMain.module(open[0]), open[1], open.Length > 2 ? (object)int.Parse(open[2]) : null);
		}
		else if (node != "Menu" && Nodes.ContainsKey(node) && HxMain.module(Nodes[node]) != null)
		{
			call(HxMain.module(Nodes[node]), "event_in", v);
		}
		else
		{
			HxMessageManager.print("HxMain: no module takes " + node + "/" + from + "/" + Std.@string(Reflect.field(v, "EventThingsName")));
		}
	}

	/// <summary>
	/// A reply {Code, ServerData:{code, content}}: ServerData goes to the handler of its code.
	/// </summary>
	public virtual void php_in(object v)
	{
		string code = Std.@string(Reflect.field(v, "Code"));
		string[] handler;
		object m = Replies.TryGetValue(code, out handler) ? HxMain.module(handler[0]) : null;
		if (m == null)
		{
			HxMessageManager.print("HxMain: no handler for reply " + code);
			return;
		}
		call(m, handler[1], Reflect.field(v, "ServerData"));
	}

	/// <summary>
	/// A read {EventThingsName: the request, EventParam: rows} goes to the DataReady of the request's
	/// Owner (set by HxDataManager); a request marked Rows gets the rows alone.
	/// </summary>
	public virtual void data_in(object v)
	{
		object req = Reflect.field(v, "EventThingsName");
		object m = HxMain.module(Std.@string(Reflect.field(req, "Owner")));
		if (m == null)
		{
			HxMessageManager.print("HxMain: no owner for data " + Std.@string(Reflect.field(req, "Table")));
			return;
		}
		call(m, "DataReady", Runtime.eq(Reflect.field(req, "Rows"), true) ? Reflect.field(v, "EventParam") : v);
	}

	public virtual void event_out(object v)
	{
		this.MainMc.event_out((DynamicObject)v);
	}

	public virtual void event_out_asyn(object v)
	{
		this.MainMc.event_out_asyn((DynamicObject)v);
	}
}
