using haxe.lang;

/// <summary>
/// The world map (node "GameLevels"): opens the map window, takes its clicks to HxWorldMapControl,
/// and sends the control's view models out as the map's screens observe them.
/// </summary>
public class HxWorldMap : haxe.lang.HxObject
{
	public static HxWorldMap m_instance;

	/// <summary>
	/// The difficulty being entered ("" while none).
	/// </summary>
	public string curDiff = "";

	/// <summary>
	/// The stage whose window is open.
	/// </summary>
	public string currentGateId = "";

	/// <summary>
	/// initMap's modes: the map's EventFrom and EventThingsName.
	/// </summary>
	static readonly string[][] MapModes = new string[][] {
		null,
		new string[] { "HxGameLevel_Init", "Init" },
		new string[] { "HxGameLevelsShowClose", "Show" },
		new string[] { "HxGameLevelsShowClose", "Hide" },
		null,
		new string[] { "HxGameLevelsAIShip", "SeaRoute" },
		new string[] { "HxSeamapChapterReward_Init", "StarRewards" },
		new string[] { "HxSeamapChapterReward_Refresh", "ChapterRewardRefresh" },
	};

	/// <summary>
	/// SelectGateOut's modes, for the stage window.
	/// </summary>
	static readonly string[][] GateModes = new string[][] {
		null,
		new string[] { "HxGameLevelsSelect_Init", "Init" },
		new string[] { "HxGameLevelsSelectShowClose", "Show" },
		new string[] { "HxGameLevelsSelectShowClose", "Hide" },
	};

	public static HxWorldMap instance()
	{
		if (HxWorldMap.m_instance == null)
		{
			HxWorldMap.m_instance = new HxWorldMap();
		}

		return HxWorldMap.m_instance;
	}

	/// <summary>
	/// Menu/Show: builds the map window; the map fills in when it is there (UICreated). The map's
	/// tables load meanwhile.
	/// </summary>
	public virtual void MenuOpen()
	{
		HxWorldMapControl.instance().DataReadyCheck();
		HxCreate.open(this, HxWinIds.WIN_GameLevels);
	}

	/// <summary>
	/// The chapter of the role's stage, the other players' routes, and the map shown.
	/// </summary>
	public virtual void UICreated(object mark)
	{
		HxWorldMapControl control = HxWorldMapControl.instance();
		control.worldMap = this;
		this.curDiff = "";
		HxLoading.Register(HxLoading.WorldMap, default(Null<bool>));
		control.getCurrentMap(default(Null<int>), new Null<bool>(true, true), default(Null<bool>));
		control.getMapUserData();
	}

	void output(string[] mode, object param)
	{
		if (mode != null)
		{
			HxMain.output(mode[0], "GameLevels", mode[1], param);
		}
	}

	/// <summary>
	/// 1 the chapter, 2 show, 3 hide, 5 the routes, 6 a star tier's rewards, 7 the star tiers.
	/// </summary>
	public virtual void initMap(int mode, object param)
	{
		this.output(mode >= 0 && mode < MapModes.Length ? MapModes[mode] : null, param);
	}

	/// <summary>
	/// 1 the stage's heroes or drops, 2 show, 3 hide.
	/// </summary>
	public virtual void SelectGateOut(int mode, object param)
	{
		this.output(mode >= 0 && mode < GateModes.Length ? GateModes[mode] : null, param);
	}

	/// <summary>
	/// UIGameLevels: ShowSelectWin (gate id), BeforePages/NextPages (the chapter shown), Stars (a
	/// tier), ReceiveReward (a tier), Hide (the guide's finger goes with the map); UIGameLevelsSelect: EnterScene (difficulty), Hide;
	/// UIGameLevelsReward goes to HxGameLevelsReward.
	/// </summary>
	public virtual void event_in(object v)
	{
		HxWorldMapControl control = HxWorldMapControl.instance();
		object from = Reflect.field(v, "EventFrom");
		string things = Runtime.toString(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		if (Runtime.eq(from, "UIGameLevels"))
		{
			switch (things)
			{
				case "ShowSelectWin":
					this.currentGateId = Runtime.toString(param);
					control.getGateInfo(this.currentGateId);
					break;
				case "BeforePages":
				case "NextPages":
					int chapter = Runtime.toInt(param) + ( things == "NextPages" ? 1 : -1 );
					if (chapter >= 1 && chapter <= HxWorldMapControl.getCurrentChapter())
					{
						control.getCurrentMap(new Null<int>(chapter, true), default(Null<bool>), default(Null<bool>));
					}
					break;
				case "Stars":
					control.ChapterStarRewards(Runtime.toInt(param));
					break;
				case "ReceiveReward":
					HxLoading.Register(HxLoading.Common, default(Null<bool>));
					control.getStarReward(global::Std.parseInt(Runtime.toString(param)).value);
					break;
				case "Hide":
					control.releaseTimer();
					this.initMap(3, null);
					HxNewGuide.instance().listenerGuide(HxGuideCondition.PARAMS_CLOSE_PANEL, HxGuideCondition.PARAMS_BACK);
					break;
			}
		}
		else if (Runtime.eq(from, "UIGameLevelsReward"))
		{
			HxGameLevelsReward.instance().event_in(v);
		}
		else if (Runtime.eq(from, "UIGameLevelsSelect"))
		{
			if (things == "EnterScene")
			{
				this.curDiff = Runtime.toString(param);
				HxLoading.Register(HxLoading.WorldMap, default(Null<bool>));
				control.gotoEnterScene(this.curDiff);
			}
			else if (things == "Hide")
			{
				this.SelectGateOut(3, null);
			}
		}
	}
}
