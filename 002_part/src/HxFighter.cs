using haxe.lang;

/// <summary>
/// The battle view's side of the logic (node "Fighter", read by AnimaitonMain; its answers come as
/// node "UIFighter"): a stage's fight, whose report the server computes (BATTLE), played back action
/// by action with a round title before each round, then the win or fail panel, replay and skip;
/// story battles put their figures in and close again.
/// </summary>
public class HxFighter : haxe.lang.HxObject
{
	public static HxFighter m_instance;

	/// <summary>
	/// The last report: {win, fighters:[{Location, Name, AniName, Hp, HeadPoint}], actions:[{round,
	/// from, to, damage, fromHp, toHp}]}.
	/// </summary>
	public object report;

	public bool won;

	/// <summary>The battle view is open (it stays open, as the fight scene).</summary>
	public bool viewOpen;

	int next;

	int round;

	/// <summary>The playback has ended (played through or skipped).</summary>
	bool ended;

	public static HxFighter instance()
	{
		if (HxFighter.m_instance == null)
		{
			HxFighter.m_instance = new HxFighter();
		}

		return HxFighter.m_instance;
	}

	/// <summary>
	/// A new session: no report, and the battle view is to be opened.
	/// </summary>
	public virtual void init()
	{
		this.report = null;
		this.viewOpen = false;
	}

	/// <summary>
	/// The battle view takes the click layer (801) from data_ready until Hide.
	/// </summary>
	static void output(string things, object param)
	{
		if (things == "data_ready" || things == "Hide")
			ClickLayer.NowClickLayer = things == "Hide" ? 0 : 801;
		HxMain.output("HxFighter", "Fighter", things, param);
	}

	/// <summary>
	/// A hero-legend story's figures (its standAvatar list, each as add_people_to_scence takes it)
	/// on a fresh battle scene.
	/// </summary>
	public static void LoadStoryModel(object models)
	{
		HxFighter.output("data_ready", null);
		global::Array list = models as global::Array;
		for (int i = 0; list != null && i < list.length; i++)
		{
			HxFighter.output("add_people_to_scence", list[i]);
		}

		HxFighter.output("add_story_to_scence_finish", null);
	}

	/// <summary>
	/// Closes the battle view: a story battle (HxStoryManager.fightType 2) just clears it, a fight
	/// goes back to its stage.
	/// </summary>
	public static void ClosePanel()
	{
		HxFighter.output(HxStoryManager.fightType == 2 ? "HideStory" : "Hide", null);
	}

	/// <summary>
	/// Asks the server to fight the stage on that difficulty (Dfight).
	/// </summary>
	public virtual void fight(string stageId, string difficulty)
	{
		HxStoryManager.fightType = 1;
		HxMessageManager.send(HxMessageCode.BATTLE, "{\"stageId\":\"" + stageId + "\",\"difficulty\":\"" + difficulty + "\"}");
	}

	/// <summary>
	/// The report; codes -1 (the stage is locked) and -2 (the difficulty is not open) tip the server's
	/// message. The battle view opens (once) and the fighters take their places.
	/// </summary>
	public virtual void Dfight(object v)
	{
		if (!HxMessageManager.ok(v))
		{
			return;
		}

		this.report = Reflect.field(v, "content");
		this.won = Runtime.eq(Reflect.field(this.report, "win"), true);
		if (this.viewOpen)
		{
			this.start();
			return;
		}

		HxCreate.open(this, HxWinIds.WIN_Fighter);
	}

	/// <summary>
	/// A fight between roles that another screen plays (an arena challenge or report, a cross-server
	/// war bout): no stage's (fightType 0); closing it gives the click layer back to that screen.
	/// </summary>
	public virtual void replay(object v, int layer)
	{
		HxStoryManager.fightType = 0;
		this.backLayer = layer;
		this.Dfight(v);
	}

	int backLayer;

	public virtual void UICreated(object mark)
	{
		this.viewOpen = true;
		this.start();
	}

	void start()
	{
		HxFighter.output("data_ready", null);
		this.addPeople();
	}

	void addPeople()
	{
		global::Array fighters = (global::Array) Reflect.field(this.report, "fighters");
		for (int i = 0; i < fighters.length; i++)
		{
			object f = fighters[i];
			Reflect.setField(f, "ShowWing", false);
			Reflect.setField(f, "WingId", 0);
			HxFighter.output("add_people_to_scence", f);
		}

		this.next = 0;
		this.round = 0;
		this.ended = false;
		HxFighter.output("add_people_to_scence_finish", 0);
	}

	/// <summary>
	/// The next action, after its round's title when a round begins; the end when none is left.
	/// </summary>
	void playNext()
	{
		global::Array actions = (global::Array) Reflect.field(this.report, "actions");
		if (this.ended)
		{
			return;
		}

		if (this.next >= actions.length)
		{
			HxFighter.output("play_all_done", null);
			return;
		}

		int r = Runtime.toInt(Reflect.field(actions[this.next], "round"));
		if (r != this.round)
		{
			this.round = r;
			HxFighter.output("play_round_info", "第" + r + "回合");
			return;
		}

		object a = actions[this.next];
		int aim = Runtime.toInt(Reflect.field(a, "to"));
		DynamicObject p = new DynamicObject();
		Reflect.setField(p, "FromLocation", Runtime.toInt(Reflect.field(a, "from")));
		Reflect.setField(p, "ToLocation", aim);
		Reflect.setField(p, "AimLocation", new global::Array<object>(new object[] { aim }));
		Reflect.setField(p, "AnimationName", "attack1");
		Reflect.setField(p, "AimAnimationName", new global::Array<object>(new object[] { Runtime.toInt(Reflect.field(a, "toHp")) == 0 ? "die" : "unattack" }));
		Reflect.setField(p, "EffectName", "fx_hurt_base_new");
		Reflect.setField(p, "AimEffectName", "fx_hurt_base_new");
		Reflect.setField(p, "AniName", "");
		Reflect.setField(p, "FromHp", Runtime.toInt(Reflect.field(a, "fromHp")));
		Reflect.setField(p, "AimHp", new global::Array<object>(new object[] { Runtime.toInt(Reflect.field(a, "toHp")) }));
		Reflect.setField(p, "Ceji", new global::Array<object>());
		Reflect.setField(p, "ChangeHp", new global::Array<object>(new object[] { "-" + Std.@string(Reflect.field(a, "damage")) }));
		Reflect.setField(p, "SkillEffect", new global::Array<object>());
		Reflect.setField(p, "FxSkillName", "");
		Reflect.setField(p, "AttChangeHp", "");
		Reflect.setField(p, "AimCenter", new global::Array<object>());
		Reflect.setField(p, "SkillVoice", "");
		Reflect.setField(p, "Doggy", new global::Array<object>(new object[] { "" }));
		Reflect.setField(p, "Fatal", new global::Array<object>(new object[] { "" }));
		Reflect.setField(p, "Critical", new global::Array<object>(new object[] { "" }));
		Reflect.setField(p, "Anger", new global::Array<object>());
		HxFighter.output("play_animation", p);
	}

	/// <summary>
	/// UIFighter: start_animation, play_round_end and play_finish move the playback on; PlayEnd (the
	/// last action played, or skipped) shows the panel; RePlay plays it again (init, once the view is
	/// cleared); CloseWindow ends the fight.
	/// </summary>
	public virtual void event_in(object v)
	{
		string things = Runtime.toString(Reflect.field(v, "EventThingsName"));
		if (this.report == null || HxStoryManager.fightType == 2)
		{
			return;
		}

		switch (things)
		{
			case "start_animation":
			case "play_round_end":
				this.playNext();
				break;
			case "play_finish":
				this.next++;
				this.playNext();
				break;
			case "PlayEnd":
				this.ended = true;
				DynamicObject texts = new DynamicObject();
				Reflect.setField(texts, "Result", this.won ? "胜利" : "失败");
				HxFighter.output(this.won ? "ShowWin" : "ShowFail", texts);
				break;
			case "RePlay":
				HxFighter.output("replay", null);
				break;
			case "init":
				this.addPeople();
				break;
			case "CloseWindow":
				HxFighter.output("Hide", null);
				if (HxStoryManager.fightType == 0)
				{
					ClickLayer.NowClickLayer = this.backLayer;
				}
				break;
		}
	}
}
