using UnityEngine;
using System;
using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// Builds the windows the logic opens (HxCreate, seen here as "on_HxCreate" with the window id):
/// each top-level C_X builds its own view on its layer; a window that is a scene script's view
/// alone (no control) is instantiated from Resources on its layer. A window's "CreatePerfabDone" is answered
/// one frame later (some models post it before they observe) with the event Create/Done and the
/// id, back to the logic; "On_Destory_Control" destroys the named window whatever the case of the
/// name, and a null name (a screen's model closing itself) the control opened last, other than the
/// main scene's own.
/// </summary>
[Serializable]
public class Main_Window_Manager : MonoBehaviour
{
	/// <summary>
	/// Window id -> control class, or the view of a window without one.
	/// </summary>
	public static readonly Dictionary<int, string> Windows = new Dictionary<int, string> {
		{ HxWinIds.WIN_Bag, "C_Bag" }, { HxWinIds.WIN_CheckEquip, "C_CheckEquip" },
		{ HxWinIds.WIN_Mail, "C_Mail" }, { HxWinIds.WIN_ChatPage, "C_ChatPage" },
		{ HxWinIds.WIN_GameMenu, "C_GameMenu" },
		{ HxWinIds.WIN_Tong, "C_TongPage" }, { HxWinIds.WIN_ChargeDart, "C_ChargeDart" }, { HxWinIds.WIN_MoneyTree, "C_MineofDeepsea" }, { HxWinIds.WIN_FireFight, "C_FireFighting" },
		{ HxWinIds.WIN_SelectWarCamp, "C_SelectWarCamp" }, { HxWinIds.WIN_WarCamp, "WarCamp" }, { HxWinIds.WIN_CrossWar, "CrossServerWar" },
		{ HxWinIds.WIN_MainSceneTopInfo, "C_MainSceneTopInfo" },
		{ HxWinIds.WIN_PeopleProperty, "C_PeopleProperty" },
		{ HxWinIds.WIN_Toy, "C_Toy" },
		{ HxWinIds.WIN_GatherHero, "C_GatherHero" },
		{ HxWinIds.WIN_GatherBattleArray, "C_GatherBattleArray" },
		{ HxWinIds.WIN_BattleArray, "C_BattleArray" },
		{ HxWinIds.WIN_BeforeBattlePrepare, "C_BeforeBattlePrepare" },
		{ HxWinIds.WIN_StrengthHeroBattleArray, "C_StrengthHeroBattleArray" },
		{ HxWinIds.WIN_StrengthenHero_Succeed, "C_StrengthenHero_Succeed" },
		{ HxWinIds.WIN_PointHero, "C_CheckHero" },
		{ HxWinIds.WIN_GiftCommon, "C_GiftCommon" },
		{ HxWinIds.WIN_Market, "C_Market" },
		{ HxWinIds.WIN_Recharge, "C_Recharge" },
		{ HxWinIds.WIN_DiscountShop, "C_DiscountStore" },
		{ HxWinIds.WIN_GroupBuy, "C_GroupBuy" },
		{ HxWinIds.WIN_Vip, "C_Vip" },
		{ HxWinIds.WIN_RechargePackage, "C_RechargePackage" },
		{ HxWinIds.WIN_VipTable, "V_VipTable" },
		{ HxWinIds.WIN_OnlineReward, "C_OnlineReward" },
		{ HxWinIds.WIN_GameGift, "C_GameGift" },
		{ HxWinIds.WIN_ServicePacks, "C_ServicePacks" },
		{ HxWinIds.WIN_DiamondsTable, "V_DiamondsTable" },
		{ HxWinIds.WIN_NewMenu, "Game_New_Function" },
		{ HxWinIds.WIN_GameLevels, "SeamapGameLevels" },
		{ HxWinIds.WIN_MainTask, "C_MainTask" },
		{ HxWinIds.WIN_Mission, "C_Mission" },
		{ HxWinIds.WIN_Fighter, "V_Fight" },
		{ HxWinIds.WIN_Sweep, "C_Sweep" },
		{ HxWinIds.WIN_HangUp, "C_HangUp" },
		{ HxWinIds.WIN_TattooTurntable, "C_TattooTurntable" },
		{ HxWinIds.WIN_TattooBag, "C_TattooBag" },
		{ HxWinIds.WIN_TattooShop, "C_TattooShop" },
		{ HxWinIds.WIN_GemInlaid, "C_GemInlaid" },
		{ HxWinIds.WIN_GemWash, "C_GemWash" },
		{ HxWinIds.WIN_TianMing, "C_TianMing" },
		{ HxWinIds.WIN_DanSoul, "C_DanSoul" },
		{ HxWinIds.WIN_ActivityCommon, "C_ActivityCommon" }, { HxWinIds.WIN_EverydayActivity, "C_EverydayActivity" }, { HxWinIds.WIN_Daily, "C_Daily" }, { HxWinIds.WIN_TaskRewardEffect, "TaskRewardEffect" }, { HxWinIds.WIN_LimitActivity, "C_LimitActivity" }, { HxWinIds.WIN_BecomeStrong, "C_BecomeStrong" }, { HxWinIds.WIN_Answer, "C_Answer" }, { HxWinIds.WIN_Maze, "Maze" }, { HxWinIds.WIN_Zodiac, "Twelve_Animals" },
		{ HxWinIds.WIN_Wing, "C_Wing" }, { HxWinIds.WIN_Loyalty, "C_Loyalty" },
		{ HxWinIds.WIN_SettingPage, "C_SettingPage" }, { HxWinIds.WIN_Ranking, "C_Ranking" }, { HxWinIds.WIN_MainBoat, "C_MainBoat" },
		{ HxWinIds.WIN_GameLevelsReward, "C_GameLevelsReward" },
		{ HxWinIds.WIN_GameDes, "C_GameDesContainer" },
		{ HxWinIds.WIN_BossBattle, "BossBattle" },
		{ HxWinIds.WIN_SenceDialogue, "V_SenceDialogue" },
		{ HxWinIds.WIN_NewSystem, "C_NewSystem" },
	};

	/// <summary>
	/// The layer of a window without a control.
	/// </summary>
	public const int ViewLayer = 5;

	/// <summary>
	/// The main scene's own windows: a null name never closes them.
	/// </summary>
	public static readonly HashSet<int> Resident = new HashSet<int> { HxWinIds.WIN_GameMenu, HxWinIds.WIN_MainSceneTopInfo, HxWinIds.WIN_Mission, HxWinIds.WIN_Fighter };

	/// <summary>
	/// Windows whose model posts no CreatePerfabDone: ready once built.
	/// </summary>
	public static readonly HashSet<int> Ready = new HashSet<int> { HxWinIds.WIN_GameDes };

	private class Window
	{
		public int id;
		public string name;
		public ControlBase control;
		public GameObject view;
		public bool answered;
	}

	/// <summary>
	/// Open windows, oldest first.
	/// </summary>
	private List<Window> open = new List<Window>();

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCreate");
		NotificationCenter.DefaultCenter().AddObserver(this, "CreatePerfabDone");
		NotificationCenter.DefaultCenter().AddObserver(this, "On_Destory_Control");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGuide");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameDes");
		NotificationCenter.DefaultCenter().AddObserver(this, "M_GameDesContainer_Colse");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxActivityCommon");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGiftCommon");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGetHeroEffect");
		NotificationCenter.DefaultCenter().AddObserver(this, "DestroyGetHeroEffect");
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameMenuAccept");
		NotificationCenter.DefaultCenter().AddObserver(this, "chat_page_set_return_window_id");
		NotificationCenter.DefaultCenter().AddObserver(this, "On_CheckEquip_Destroy");
	}

	/// <summary>
	/// The window a private chat was opened from ("Jump"): when the chat closes, that window comes
	/// back on screen (On_CheckEquip_Destroy with its id, as after the equipment view) on layer 1.
	/// </summary>
	private int chatReturn;

	public virtual void chat_page_set_return_window_id(Notification e)
	{
		chatReturn = Runtime.toInt(e.data);
	}

	public virtual void On_CheckEquip_Destroy(Notification e)
	{
		if (chatReturn != 0 && Runtime.toInt(e.data) == WIN_ID.ChatPage)
		{
			int id = chatReturn;
			chatReturn = 0;
			NotificationCenter.DefaultCenter().PostNotification(this, "On_CheckEquip_Destroy", id);
			ClickLayer.NowClickLayer = 1;
		}
	}

	/// <summary>
	/// The menu builds its slips' buttons anew on each Init (sent again when a level opens one): the
	/// slips' buttons of the Init before go, the turntable's (VipTable) stay.
	/// </summary>
	public virtual void on_HxGameMenuAccept(Notification e)
	{
		Window menu = open.Find(w => w.id == HxWinIds.WIN_GameMenu);
		if (menu != null && Runtime.eq(Reflect.field(e.data, "EventThingsName"), "Init"))
		{
			foreach (M_GameMenu_Btn button in menu.control.modeler.GetComponentsInChildren(typeof(M_GameMenu_Btn)))
			{
				if (button.Viewer.transform.parent != menu.control.viewer.GetComponent<V_GameMenu>().TurnTableParent)
				{
					Destroy(button.Viewer.gameObject);
					Destroy(button.gameObject);
				}
			}
		}
	}

	/// <summary>
	/// The description pop-up's data (HxDes: {Type, Tips}), into the one opened last.
	/// </summary>
	public virtual void on_HxGameDes(Notification e)
	{
		Window window = find("C_GameDesContainer", w => true);
		if (window != null)
		{
			window.control.modeler.GetComponent<M_GameDesContainer>().SetDesData((DynamicObject)Reflect.field(e.data, "EventParam"));
		}
	}

	/// <summary>
	/// The description pop-up's background closes it; its Destroy gives the click layer back.
	/// </summary>
	public virtual void M_GameDesContainer_Colse(Notification e)
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_GameDesContainer");
	}

	/// <summary>
	/// The tab hubs: the logic marks the tab of the page it opened ("Select", the mark).
	/// </summary>
	public virtual void on_HxActivityCommon(Notification e)
	{
		select(HxWinIds.WIN_ActivityCommon, e);
	}

	public virtual void on_HxGiftCommon(Notification e)
	{
		select(HxWinIds.WIN_GiftCommon, e);
	}

	private void select(int id, Notification e)
	{
		Window window = open.FindLast(w => w.id == id && w.control != null);
		if (window != null)
		{
			window.control.modeler.SendMessage("SetSelect", Runtime.toInt(Reflect.field(e.data, "EventParam")));
		}
	}

	/// <summary>
	/// The pop of a hero called from the toy's fragments (HxToy.getHeroEffect): the gathering's hero
	/// pop, on the default hub, so that its confirm (DestroyGetHeroEffect) closes it here.
	/// </summary>
	private C_GetHeroEffect heroEffect;

	public virtual void on_HxGetHeroEffect(Notification e)
	{
		heroEffect = new C_GetHeroEffect();
		heroEffect.Build(NotificationCenter.DefaultCenter());
		heroEffect.SetHeroData((DynamicObject)Reflect.field(e.data, "EventParam"));
	}

	public virtual void DestroyGetHeroEffect()
	{
		if (heroEffect != null)
		{
			heroEffect.Destroy();
			heroEffect = null;
		}
	}

	/// <summary>
	/// The guide's finger overlay on the screen it points at (its parentView), one at a time.
	/// </summary>
	private C_NewTeach teach;

	/// <summary>
	/// The guide (HxNewGuideView): FingerTips puts the overlay up with its data, Hide takes it down.
	/// </summary>
	public virtual void on_HxGuide(Notification e)
	{
		string things = Std.@string(Reflect.field(e.data, "EventThingsName"));
		object data = Reflect.field(e.data, "EventParam");
		if (things != "FingerTips" && things != "Hide")
		{
			return;
		}
		if (teach != null)
		{
			teach.Destroy();
			teach = null;
		}
		if (things == "FingerTips" && Runtime.eq(Reflect.field(data, "IsShow"), true))
		{
			teach = new C_NewTeach();
			teach.Build(Std.@string(Reflect.field(data, "parentView") ?? ""));
			if (teach.modeler != null && teach.viewer != null)
			{
				teach.modeler.GetComponent<M_NewTeach>().SetTeachData((DynamicObject)data);
			}
		}
	}

	public virtual void on_HxCreate(Notification e)
	{
		int id = Runtime.toInt(Reflect.field(e.data, "EventParam"));
		string name;
		Type type = Windows.TryGetValue(id, out name) ? Type.GetType(name) : null;
		UnityEngine.Object view = name == null || typeof(ControlBase).IsAssignableFrom(type ?? typeof(object)) ? null : Resources.Load(name);
		if ((type == null || !typeof(ControlBase).IsAssignableFrom(type)) && view == null)
		{
			Debug.Log("Main_Window_Manager: no window " + id);
			return;
		}
		Window window = new Window();
		window.id = id;
		window.name = name;
		open.Add(window);
		if (view != null)
		{
			window.view = (GameObject)UnityEngine.Object.Instantiate(view);
			window.view.transform.parent = SceneConfig.instance().Layer[ViewLayer];
			// A view has no model to post CreatePerfabDone: it is ready at once.
			window.answered = true;
			StartCoroutine(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", HxMain.evt("UICreate", "Create", "Done", id)));
			return;
		}
		window.control = (ControlBase)Activator.CreateInstance(type);
		window.control.Build((NotificationCenter)null);
		if (Ready.Contains(id))
		{
			window.answered = true;
			StartCoroutine(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", HxMain.evt("UICreate", "Create", "Done", id)));
		}
	}

	/// <summary>
	/// The data, when there is one, names the window; else the last window still waiting.
	/// </summary>
	public virtual void CreatePerfabDone(Notification e)
	{
		Window window = find(e.data as string, w => !w.answered);
		if (window == null)
		{
			return;
		}
		window.answered = true;
		StartCoroutine(NotificationCenter.DefaultCenter().AsynPostNotification(this, "main_on_event", HxMain.evt("UICreate", "Create", "Done", window.id)));
	}

	public virtual void On_Destory_Control(Notification e)
	{
		string name = e.data as string;
		Window window = find(name, w => name != null || (w.control != null && !Resident.Contains(w.id)));
		if (window == null)
		{
			return;
		}
		open.Remove(window);
		if (window.control != null)
		{
			window.control.Destroy();
		}
		else
		{
			UnityEngine.Object.Destroy(window.view);
		}
	}

	/// <summary>
	/// The last open window that fits, of that name (any case, else whose name starts with it), or
	/// of any name.
	/// </summary>
	private Window find(string name, Predicate<Window> fits)
	{
		open.RemoveAll(w => w.control == null && w.view == null);
		if (name == null)
		{
			return open.FindLast(fits);
		}
		return open.FindLast(w => fits(w) && string.Equals(w.name, name, StringComparison.OrdinalIgnoreCase))
			?? open.FindLast(w => fits(w) && w.name.StartsWith(name, StringComparison.OrdinalIgnoreCase));
	}
}
