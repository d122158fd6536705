using haxe.lang;

/// <summary>
/// A stage being played (node "MainTaskScence"): its scene with its monsters, its fight
/// (HxFighter), and its clearing, which the server records (TOLLGATE_PASS) and rewards, each after
/// the stage's story dialogue when there is one (HxStoryManager.checkStory 6, then 3); or, lost,
/// the failure page (node "FailurePage").
/// </summary>
public class HxDuplicate : haxe.lang.HxObject
{
	public static HxDuplicate m_instance;

	public string stageId;

	public string difficulty;

	/// <summary>
	/// The stage's row (sceneType, scenePicture, storyId beside the map fields).
	/// </summary>
	public object stage;

	/// <summary>
	/// The last clearing's rewards, until checkTollgateReward hands them out.
	/// </summary>
	public HxRewardsResult pending;

	/// <summary>
	/// The heroes the last clearing gave, until checkUnlockHero shows them.
	/// </summary>
	public global::Array<object> unlocked = new global::Array<object>();

	public static HxDuplicate instance()
	{
		if (HxDuplicate.m_instance == null)
		{
			HxDuplicate.m_instance = new HxDuplicate();
		}

		return HxDuplicate.m_instance;
	}

	void output(string things, object param)
	{
		HxMain.output("HxDuplicate", "MainTaskScence", things, param);
	}

	/// <summary>
	/// Takes the stage and difficulty chosen (the story is the one the progress gave HxStoryManager).
	/// </summary>
	public virtual void setSceneInfo()
	{
		this.stageId = HxTollgateManager.instance().getCurrentTollgate();
		this.difficulty = HxTollgateManager.instance().getCurrentDiff();
		this.stage = HxDataManager.instance().getStageSO(this.stageId);
	}

	/// <summary>
	/// Opens the stage's scene window.
	/// </summary>
	public virtual void CreatMainScene(Null<int> mark)
	{
		HxCreate.open(this, HxWinIds.WIN_MainTask);
	}

	public virtual void UICreated(object mark)
	{
		this.output("init", null);
	}

	/// <summary>
	/// UIDuplicate: init_finish (the scene is ready for its picture, the line-up's heads and the
	/// stage's monsters), people (a monster clicked: the pre-battle line-up, whose fight button fights), battle_finish (the battle view has
	/// closed after a stage's fight, fightType 1: a won fight clears the stage, a lost one shows the failure page). FailurePage: a
	/// button names the screen that makes the line-up stronger; the stage is left for it.
	/// </summary>
	public virtual void event_in(object v)
	{
		string things = Runtime.toString(Reflect.field(v, "EventThingsName"));
		if (Runtime.eq(Reflect.field(v, "EventNode"), "FailurePage"))
		{
			HxMain.output("HxFailurePageHide", "FailurePage", "Hide", null);
			this.output("Hide", null);
			HxMain.root.event_in(HxMain.evt(things, "Menu", "Show", null));
			return;
		}

		switch (things)
		{
			case "init_finish":
				this.fillScene();
				break;
			case "people":
				HxBeforeBattlePrepare.instance().open(this.stageId, this.difficulty);
				break;
			case "battle_finish":
				if (HxStoryManager.fightType != 1)
				{
					break;
				}
				if (HxFighter.instance().won)
				{
					DynamicObject pass = new DynamicObject();
					Reflect.setField(pass, "point", this.stageId);
					Reflect.setField(pass, "difficulty", this.difficulty);
					if (!HxStoryManager.instance().checkStory(HxStoryManager.CONDITION_OPEN_FIGHT_COMPENT))
					{
						this.firstPass(pass);
					}
				}
				else
				{
					HxMain.output("HxFailurePageShow", "FailurePage", "Show", null);
				}
				break;
		}
	}

	void fillScene()
	{
		DynamicObject scene = new DynamicObject();
		Reflect.setField(scene, "ScenceType", Runtime.toInt(Reflect.field(this.stage, "sceneType")));
		Reflect.setField(scene, "ScencePicture", Reflect.field(this.stage, "scenePicture"));
		this.output("add_scence", scene);
		global::Array<object> heads = new global::Array<object>();
		foreach (object hero in Hx_Hero_HeroManager.instance().getLineUpHerosAll())
		{
			heads.push(((Hx_Hero_Hero) hero).hmodel.getPoint(default(Null<bool>)));
		}

		this.output("LineupHeroInfo", heads);
		object monsters = Reflect.field(this.stage, "monsters");
		global::Array ids = (global::Array) ( monsters is string ? global::haxe.Json.parse((string) monsters) : monsters ) ?? new global::Array<object>();
		for (int i = 0; i < ids.length; i++)
		{
			object proto = HxDataManager.instance().read("hero", "id", new global::Array<object>(new object[] { ids[i] })).__get(0);
			DynamicObject man = new DynamicObject();
			Reflect.setField(man, "Name", Reflect.field(proto, "name"));
			Reflect.setField(man, "AniName", Reflect.field(proto, "model"));
			Reflect.setField(man, "LocationX", 1.5 * i);
			Reflect.setField(man, "LocationY", 0.0);
			Reflect.setField(man, "LocationZ", 0.0);
			Reflect.setField(man, "Rotation", 180.0);
			Reflect.setField(man, "PointId", this.stageId);
			Reflect.setField(man, "IsNewly", false);
			this.output("add_people_to_scence", man);
		}

		HxStoryManager.instance().setPoint(this.stageId);
	}

	/// <summary>
	/// The stage {point, difficulty} is cleared: the server records it (DfirstPass).
	/// </summary>
	public virtual void firstPass(object param)
	{
		HxMessageManager.send(HxMessageCode.TOLLGATE_PASS, "{\"stageId\":\"" + Runtime.toString(Reflect.field(param, "point")) + "\",\"difficulty\":\"" + Runtime.toString(Reflect.field(param, "difficulty")) + "\"}");
	}

	/// <summary>
	/// {tollgate (the new progress), rewardsResult}; codes: -1 the stage is locked, -2 the difficulty
	/// is not open. The stage's scene closes and the map opens again.
	/// </summary>
	public virtual void DfirstPass(object v)
	{
		HxLoading.Release(HxLoading.Common, new Null<bool>(false, true));
		if (!Runtime.eq(Reflect.field(v, "code"), 0))
		{
			HxMessageManager.Notice(HxTEXT.OneString(1), default(string));
			return;
		}

		object content = Reflect.field(v, "content");
		HxTollgateManager.instance().setProgress(Reflect.field(content, "tollgate"));
		HxMission.instance().init();
		this.pending = new HxRewardsResult();
		this.pending.setRewards(Reflect.field(content, "rewardsResult"));
		this.unlocked = new global::Array<object>();
		foreach (object e in this.pending.rewards)
		{
			if (Runtime.eq(Reflect.field(e, "type"), HxRewardType.TYPE_HERO))
			{
				this.unlocked.push(Reflect.field(e, "code"));
			}
		}

		if (!HxStoryManager.instance().checkStory(HxStoryManager.CONDITION_KILL_MONSTER))
		{
			this.checkTollgateReward(default(Null<int>));
			this.checkUnlockHero();
		}
		this.output("Hide", null);
		HxWorldMap.instance().MenuOpen();
	}

	/// <summary>
	/// Hands out the last clearing's rewards (mark 2: without the tip).
	/// </summary>
	public virtual void checkTollgateReward(Null<int> mark)
	{
		if (this.pending != null)
		{
			this.pending.Deal(mark);
			this.pending = null;
		}
	}

	/// <summary>
	/// Shows the unlock effect of the heroes the last clearing gave.
	/// </summary>
	public virtual void checkUnlockHero()
	{
		foreach (object heroId in this.unlocked)
		{
			HxToy.instance().unLockHeroEffect(Runtime.toString(heroId));
		}

		this.unlocked = new global::Array<object>();
	}
}
