using haxe.lang;

/// <summary>
/// The gather-hero window's side of the logic: what goes out to it (on_GatherHero_info and
/// on_HxGatherHeroShowClose) and the opening of a hero's legend.
/// </summary>
public class HxGatherHero : haxe.lang.HxObject
{
	public static HxGatherHero m_instance;

	/// <summary>
	/// The gather data (its againInfo is this window).
	/// </summary>
	public HxGatherHeroControl Control;

	/// <summary>
	/// GatherHeroOut's marks: 1 Init, 2 Show, 3 Hide, 4 BuySuccess, 5 GatherSuccess, 6 StrengthSuccess,
	/// 7 GatherHeroDetailInfo, 8 StarUp (0 plays the star-up effect).
	/// </summary>
	static readonly string[] Marks = new string[] { null, "Init", "Show", "Hide", "BuySuccess", "GatherSuccess", "StrengthSuccess", "GatherHeroDetailInfo", "StarUp" };

	public static HxGatherHero instance()
	{
		if (HxGatherHero.m_instance == null)
		{
			HxGatherHero.m_instance = new HxGatherHero();
			HxGatherHero.m_instance.Control = HxGatherHeroControl.instance();
			HxGatherHero.m_instance.Control.againInfo = HxGatherHero.m_instance;
		}

		return HxGatherHero.m_instance;
	}

	public virtual void GatherHeroOut(Null<int> mark, object param)
	{
		int m = mark.hasValue ? mark.value : 1;
		if (m < 1 || m >= Marks.Length)
		{
			return;
		}

		string from = ( m == 2 || m == 3 ) ? "HxGatherHeroShowClose" : "GatherHero_info";
		HxMain.output(from, "GatherHero", Marks[m], param);
	}

	/// <summary>
	/// Opens the gather window as its menu button does, on the legend of a hero (the event's
	/// EventParam).
	/// </summary>
	public virtual void OpenJuyi(string heroId)
	{
		HxMain.root.event_in(HxMain.evt("UIMenuGatherHero", "Menu", "Show", heroId));
	}

	/// <summary>
	/// The hero whose legend is open: StarUp, Gather, StrengthHero and Buy (sent without a
	/// parameter) are about it.
	/// </summary>
	public string selected;

	/// <summary>
	/// Menu/UIMenuGatherHero: asks the server for the gather state; the window opens on the reply.
	/// </summary>
	public virtual void MenuOpen()
	{
		HxMessageManager.post(HxMessageCode.GATHER_INFO, null);
	}

	/// <summary>
	/// A failed reply shows the server's message; true when it did not fail.
	/// </summary>
	public static bool succeeded(object v)
	{
		if (Runtime.eq(Reflect.field(v, "code"), 0))
		{
			return true;
		}
		HxMessageManager.Notice(Std.@string(Reflect.field(Reflect.field(v, "content"), "php_msg")), null);
		return false;
	}

	/// <summary>
	/// The gather state {gathered, chapter}: opens the window.
	/// </summary>
	public virtual void DgatherInfo(object v)
	{
		if (HxGatherHero.succeeded(v))
		{
			this.Control.setGatherState(Reflect.field(v, "content"));
			HxCreate.open(this, HxWinIds.WIN_GatherHero);
		}
	}

	/// <summary>
	/// The line-up window open (its EventFrom): against the hero to gather, or to strengthen.
	/// </summary>
	public string arrayFrom;

	/// <summary>
	/// The last strengthening won {StrengthenAttr, Quality, Name, ModelName}, for its result window.
	/// </summary>
	public object strengthResult;

	/// <summary>
	/// The gather window (Param null), the line-up against the hero to gather (Param "Fight") or to
	/// strengthen ("Strength"), the strengthening's result ("Succeed").
	/// </summary>
	public virtual void UICreated(object mark)
	{
		object param = Reflect.field(mark, "Param");
		if (Runtime.eq(param, "Fight"))
		{
			this.arrayOut("HeroArrayPageInfoInit", this.arrayPage());
			this.arrayOut("Show", null);
			return;
		}
		if (Runtime.eq(param, "Strength"))
		{
			object page = this.arrayPage();
			object proto = Hx_Hero_HeroManager.instance().getProto(this.selected);
			DynamicObject strengthen = new DynamicObject();
			Reflect.setField(strengthen, "HeroStrengthenIntro", this.Control.getDetail(this.selected) == null ? "" : Reflect.field(this.Control.getDetail(this.selected), "StrengthenShowText"));
			Reflect.setField(strengthen, "HeroStrengthenTips", "<s:0.044><c:ffffff>" + Reflect.field(this.Control.getDetail(this.selected), "StrengthenEffect"));
			Reflect.setField(strengthen, "HeroLevel", Reflect.field(Reflect.field(page, "GatherHeroInfo"), "HeroLevel"));
			Reflect.setField(strengthen, "HeroNickName", Reflect.field(proto, "name"));
			Reflect.setField(strengthen, "HeroColor", Reflect.field(Reflect.field(page, "GatherHeroInfo"), "HeroColor"));
			Reflect.setField(page, "StrengthenHeroInfo", strengthen);
			this.arrayOut("Init", page);
			this.arrayOut("Show", null);
			return;
		}
		if (Runtime.eq(param, "Succeed"))
		{
			HxMain.output("GatherSuccess_Init", "GatherHero", "StrengthInit", this.strengthResult);
			return;
		}
		this.selected = null;
		this.Control.sendGatherbyCharter(new Null<int>(-1, true), new Null<int>(1, true), default(Null<bool>));
		this.GatherHeroOut(new Null<int>(2, true), null);
	}

	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom")), thing = Std.@string(Reflect.field(v, "EventThingsName"));
		object param = Reflect.field(v, "EventParam");
		switch (from + "/" + thing)
		{
			case "UIGatherHero/Hide":
				this.GatherHeroOut(new Null<int>(3, true), null);
				break;
			case "UIGatherHero/ChapterNum":
				this.Control.sendGatherbyCharter(new Null<int>(Runtime.toInt(param) + 1, true), new Null<int>(1, true), default(Null<bool>));
				break;
			case "UIGatherHero/GatherHeroDetailInfo":
				this.selected = Std.@string(param);
				this.GatherHeroOut(new Null<int>(7, true), this.Control.getDetail(this.selected));
				break;
			case "UIGatherHero/StarUp":
				HxPeopleProperty.instance().CallStarUpWindow(this.selected, "Gather");
				break;
			case "UIGatherHero/Gather":
				this.arrayFrom = "HxGatherHeroBattleArray";
				HxCreate.open(this, HxWinIds.WIN_GatherBattleArray, "Fight");
				break;
			case "UIGatherHero/StrengthHero":
				this.arrayFrom = "HxStrengthHeroBattleArray";
				HxCreate.open(this, HxWinIds.WIN_StrengthHeroBattleArray, "Strength");
				break;
			case "UIGatherHeroBattleArray/Fight":
				HxMessageManager.post(HxMessageCode.GATHER_HERO, "{\"sampleId\":\"" + this.selected + "\"}");
				break;
			case "UIStrengthHeroBattleArray/Fight":
				HxMessageManager.post(HxMessageCode.STRENGTH_HERO, "{\"sampleId\":\"" + this.selected + "\"}");
				break;
			case "UIGatherHeroBattleArray/Hide":
			case "UIStrengthHeroBattleArray/Hide":
				this.arrayOut("Hide", null);
				break;
			case "UIStrengthHeroBattleArray/LeftToRight":
			case "UIGatherHeroBattleArray/LeftToRight":
				HxLineupControl.instance().move(this, Std.@string(Reflect.field(param, "HeroToEquipId")), Runtime.toInt(Reflect.field(param, "EquipPos")));
				break;
			case "UIStrengthHeroBattleArray/RightToRight":
			case "UIGatherHeroBattleArray/RightToRight":
				Hx_Hero_Hero there = Hx_Hero_HeroManager.instance().getHeroById(Std.@string(Reflect.field(param, "EquipPos1")));
				HxLineupControl.instance().move(this, Std.@string(Reflect.field(param, "EquipPos2")), there == null ? -1 : there.hmodel.getLineupPos());
				break;
			case "UIGatherHero/Buy":
				this.buyWindow();
				break;
			case "UIBuyWindow/BuyWindow":
				HxMessageManager.post(HxMessageCode.BUY_HERO, "{\"sampleId\":\"" + Std.@string(Reflect.field(param, "SampleId")) + "\"}");
				break;
			case "UISkillDes/Show":
				HxMain.output("HxSkillExplain_Init", "GatherHero", "Init", this.Control.getSkillExplain());
				break;
			case "UIGatherSuccess/Hide":
				HxMain.output("ShowCloseBuyWindow", "GatherHero", "Hide", null);
				break;
			default:
				HxMessageManager.print("HxGatherHero: no case for " + from + "/" + thing);
				break;
		}
	}

	/// <summary>
	/// The buy window of the selected hero: {SampleId, BuyGeste, NickName, OwnGeste, HeadMap}.
	/// </summary>
	void buyWindow()
	{
		object proto = Hx_Hero_HeroManager.instance().getProto(this.selected);
		DynamicObject o = new DynamicObject();
		Reflect.setField(o, "SampleId", this.selected);
		Reflect.setField(o, "BuyGeste", Runtime.toInt(Reflect.field(proto, "buyGeste")));
		Reflect.setField(o, "NickName", Reflect.field(proto, "name"));
		Reflect.setField(o, "OwnGeste", HxRoleUser.instance().getGeste());
		Reflect.setField(o, "HeadMap", Reflect.field(this.Control.getHeroProtoAttr(proto), "HeadPoint"));
		HxMain.output("BuyWindow_Init", "GatherHero", "Init", o);
		HxMain.output("ShowCloseBuyWindow", "GatherHero", "Show", null);
	}

	/// <summary>
	/// A hero bought {hero (its record), purse}: the window closes, the hero-obtained pop shows,
	/// the chapter and the legend show it owned.
	/// </summary>
	public virtual void DbuyHero(object v)
	{
		if (!HxGatherHero.succeeded(v))
		{
			return;
		}
		object content = Reflect.field(v, "content");
		Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().creatHero(Reflect.field(content, "hero"));
		HxRoleUser.instance().refreshPurse(Reflect.field(content, "purse"));
		HxMain.output("ShowCloseBuyWindow", "GatherHero", "Hide", null);
		this.GatherHeroOut(new Null<int>(4, true), this.Control.getHeroAttr(hero));
		this.refresh();
	}

	/// <summary>
	/// The fight against the hero to gather won {gathered, chapter, power, enemyPower}: the line-up
	/// closes, the chapter and the legend show it gathered.
	/// </summary>
	public virtual void DgatherHero(object v)
	{
		if (HxGatherHero.succeeded(v))
		{
			object content = Reflect.field(v, "content");
			this.Control.setGatherState(content);
			this.arrayOut("Hide", null);
			HxMessageManager.Notice(Runtime.toString(Reflect.field(Hx_Hero_HeroManager.instance().getProto(this.selected), "name")) + " gathered: " + Reflect.field(content, "power") + " against " + Reflect.field(content, "enemyPower"), null);
			this.GatherHeroOut(new Null<int>(5, true), null);
			this.refresh();
		}
	}

	void arrayOut(string thing, object param)
	{
		HxMain.output(this.arrayFrom, "GatherHero", thing, param);
	}

	/// <summary>
	/// The strengthening fight won {hero (its record), lastLv, nowLv, lastAdd, nowAdd, lastEnemy,
	/// nextEnemy}: the line-up closes, the result window opens, the chapter and the legend show it.
	/// </summary>
	public virtual void DstrengthHero(object v)
	{
		if (!HxGatherHero.succeeded(v))
		{
			return;
		}
		object content = Reflect.field(v, "content");
		Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().creatHero(Reflect.field(content, "hero"));
		global::Array<object> attrs = new global::Array<object>();
		foreach (string key in new string[] { "Lv", "Add", "Enemy" })
		{
			DynamicObject attr = new DynamicObject();
			Reflect.setField(attr, "LastLv", Reflect.field(content, "last" + key));
			Reflect.setField(attr, "NowLv", Reflect.field(content, key == "Enemy" ? "nextEnemy" : "now" + key));
			attrs.push(attr);
		}
		DynamicObject result = new DynamicObject();
		Reflect.setField(result, "StrengthenAttr", attrs);
		Reflect.setField(result, "Quality", HxConstant.getEColorbyIndex(hero.getQuality()));
		Reflect.setField(result, "Name", hero.hmodel.getName());
		Reflect.setField(result, "ModelName", hero.hmodel.getModel());
		this.strengthResult = result;
		this.arrayOut("Hide", null);
		HxCreate.open(this, HxWinIds.WIN_StrengthenHero_Succeed, "Succeed");
		this.GatherHeroOut(new Null<int>(6, true), null);
		this.refresh();
	}

	/// <summary>
	/// The line-up moved: the grid shows it.
	/// </summary>
	public virtual void lineupChanged()
	{
		this.arrayOut("Update", HxLineupControl.instance().getTableInfo());
	}

	/// <summary>
	/// {GatherHeroInfo {HeroNickName, HeroColor, HeroLevel}, EnemyHeroInfo (nine cells, the hero in
	/// the middle one), MyHeroInfo (the line-up's grid), ChapterInfo}.
	/// </summary>
	object arrayPage()
	{
		object proto = Hx_Hero_HeroManager.instance().getProto(this.selected);
		object card = this.Control.getHeroProtoAttr(proto);
		DynamicObject gather = new DynamicObject();
		Reflect.setField(gather, "HeroNickName", Reflect.field(proto, "name"));
		Reflect.setField(gather, "HeroColor", Reflect.field(card, "Quality"));
		Reflect.setField(gather, "HeroLevel", HxRoleUser.instance().getLevel());
		global::Array<object> enemy = new global::Array<object>();
		for (int i = 0; i < 9; i++)
		{
			DynamicObject cell = new DynamicObject(), info = new DynamicObject();
			Reflect.setField(info, "ModelName", Reflect.field(proto, "model"));
			Reflect.setField(info, "HeadMap", Reflect.field(card, "HeadPoint"));
			Reflect.setField(cell, "TableId", i + 1);
			Reflect.setField(cell, "EquipHeroInfo", i == 4 ? info : null);
			enemy.push(cell);
		}
		DynamicObject page = new DynamicObject();
		Reflect.setField(page, "GatherHeroInfo", gather);
		Reflect.setField(page, "EnemyHeroInfo", enemy);
		Reflect.setField(page, "MyHeroInfo", HxLineupControl.instance().getTableInfo());
		Reflect.setField(page, "ChapterInfo", new DynamicObject());
		return page;
	}

	public virtual void refresh()
	{
		object proto = Hx_Hero_HeroManager.instance().getProto(this.selected);
		this.Control.sendGatherbyCharter(new Null<int>(Runtime.toInt(Reflect.field(proto, "areaId")), true), new Null<int>(1, true), default(Null<bool>));
		this.GatherHeroOut(new Null<int>(7, true), this.Control.getDetail(this.selected));
	}
}
