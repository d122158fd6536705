using haxe.lang;

/// <summary>
/// The pre-battle line-up (node "Battle_Array_Before_Battle_Prepare"): before a stage's fight, the
/// line-up's grid against the stage's monsters and the two sides' power; moving heroes on the grid
/// (HxLineupControl), the stage's first clearer, and the fight itself (HxFighter).
/// </summary>
public class HxBeforeBattlePrepare : haxe.lang.HxObject
{
	public static HxBeforeBattlePrepare m_instance;

	public string stageId;

	public string difficulty;

	/// <summary>
	/// The stage's first clearer {player, power}, as the server sent it.
	/// </summary>
	public object firstPass;

	public static HxBeforeBattlePrepare instance()
	{
		if (HxBeforeBattlePrepare.m_instance == null)
		{
			HxBeforeBattlePrepare.m_instance = new HxBeforeBattlePrepare();
		}

		return HxBeforeBattlePrepare.m_instance;
	}

	/// <summary>
	/// Page and Refresh go to the window's bare notifications, Show and Hide to
	/// on_hx_before_battle_prepare_show_close (Main_Event_Out_Router.Irregular).
	/// </summary>
	static void output(string thing, object param)
	{
		HxMain.output("HxBeforeBattlePrepare", "Battle_Array_Before_Battle_Prepare", thing, param);
	}

	/// <summary>
	/// Before a stage's fight: asks the server for the stage's first clearer; the window opens on the
	/// reply.
	/// </summary>
	public virtual void open(string stageId, string difficulty)
	{
		this.stageId = stageId;
		this.difficulty = difficulty;
		HxMessageManager.post(HxMessageCode.STAGE_FIRST_PASS, "{\"stageId\":\"" + stageId + "\"}");
	}

	public virtual void DfirstPass(object v)
	{
		if (HxGatherHero.succeeded(v))
		{
			this.firstPass = Reflect.field(v, "content");
			HxCreate.open(this, HxWinIds.WIN_BeforeBattlePrepare);
		}
	}

	/// <summary>
	/// {EnemyHeroInfo (the stage's monsters on the first cells), MyHeroInfo (the line-up's grid),
	/// ChapterInfo {FirstPassPlayer, ChapterPraise}, MyPower, EnemyPower}, then Show.
	/// </summary>
	public virtual void UICreated(object mark)
	{
		object stage = HxDataManager.instance().getStageSO(this.stageId);
		object monsters = Reflect.field(stage, "monsters");
		global::Array ids = (global::Array) ( monsters is string ? global::haxe.Json.parse((string) monsters) : monsters ) ?? new global::Array<object>();
		global::Array<object> enemy = new global::Array<object>();
		int enemyPower = 0, myPower = 0;
		for (int i = 0; i < 9; i++)
		{
			DynamicObject cell = new DynamicObject();
			Reflect.setField(cell, "TableId", i + 1);
			Reflect.setField(cell, "EquipHeroInfo", null);
			if (i < ids.length)
			{
				DynamicObject record = new DynamicObject();
				Reflect.setField(record, "sampleId", ids[i]);
				Hx_Hero_Hero monster = new Hx_Hero_Hero(record, Hx_Hero_HeroManager.instance().getProto(Std.@string(ids[i])));
				Reflect.setField(cell, "EquipHeroInfo", HxLineupControl.equipInfo(monster));
				enemyPower += Runtime.toInt(Reflect.field(monster.hmodel.getAttributes(default(Null<bool>)), "FightPower"));
			}
			enemy.push(cell);
		}
		foreach (object hero in Hx_Hero_HeroManager.instance().getLineUpHerosAll())
		{
			myPower += Runtime.toInt(Reflect.field(((Hx_Hero_Hero) hero).hmodel.getAttributes(default(Null<bool>)), "FightPower"));
		}
		DynamicObject chapter = new DynamicObject();
		Reflect.setField(chapter, "FirstPassPlayer", Std.@string(Reflect.field(this.firstPass, "player") ?? ""));
		Reflect.setField(chapter, "ChapterPraise", Reflect.field(stage, "name"));
		DynamicObject page = new DynamicObject();
		Reflect.setField(page, "EnemyHeroInfo", enemy);
		Reflect.setField(page, "MyHeroInfo", HxLineupControl.instance().getTableInfo());
		Reflect.setField(page, "ChapterInfo", chapter);
		Reflect.setField(page, "MyPower", myPower);
		Reflect.setField(page, "EnemyPower", enemyPower);
		HxBeforeBattlePrepare.output("Page", page);
		HxBeforeBattlePrepare.output("Show", null);
	}

	public virtual void event_in(object v)
	{
		object param = Reflect.field(v, "EventParam");
		switch (Std.@string(Reflect.field(v, "EventThingsName")))
		{
			case "DuplicateFight":
				HxBeforeBattlePrepare.output("Hide", null);
				HxFighter.instance().fight(this.stageId, this.difficulty);
				break;
			case "Hide":
				HxBeforeBattlePrepare.output("Hide", null);
				break;
			case "FirstPass":
				HxMessageManager.Notice(Std.@string(Reflect.field(this.firstPass, "player")) + " " + Std.@string(Reflect.field(this.firstPass, "power")), null);
				break;
			case "LeftToRight":
				HxLineupControl.instance().move(this, Std.@string(Reflect.field(param, "HeroToEquipId")), Runtime.toInt(Reflect.field(param, "EquipPos")));
				break;
			case "RightToRight":
				Hx_Hero_Hero there = Hx_Hero_HeroManager.instance().getHeroById(Std.@string(Reflect.field(param, "EquipPos1")));
				HxLineupControl.instance().move(this, Std.@string(Reflect.field(param, "EquipPos2")), there == null ? -1 : there.hmodel.getLineupPos());
				break;
		}
	}

	public virtual void lineupChanged()
	{
		HxBeforeBattlePrepare.output("Refresh", HxLineupControl.instance().getTableInfo());
	}
}
