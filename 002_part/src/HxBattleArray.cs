using haxe.lang;

/// <summary>
/// The line-up window (Menu/UIMenuLineUp): the role's heroes as cards, the grid of nine cells the
/// line-up stands on, moving heroes in, out and between cells (saved by HxLineupControl), a
/// hero's card, and the words the role shouts.
/// </summary>
public class HxBattleArray : haxe.lang.HxObject
{
	public static HxBattleArray m_instance;

	/// <summary>
	/// The role's shout, as the server last sent it.
	/// </summary>
	public string yellWords = "";

	public static HxBattleArray instance()
	{
		if (HxBattleArray.m_instance == null)
		{
			HxBattleArray.m_instance = new HxBattleArray();
		}

		return HxBattleArray.m_instance;
	}

	/// <summary>
	/// The window's side: PageInfo, EquipInfo and HeroInfo go to its bare notifications, Show and
	/// Hide to on_HxBattleArrayShowClose (Main_Event_Out_Router.Irregular).
	/// </summary>
	static void output(string thing, object param)
	{
		HxMain.output("HxBattleArray", "Battle_Array", thing, param);
	}

	/// <summary>
	/// Asks the server for the shout; the window opens on the reply.
	/// </summary>
	public virtual void MenuOpen()
	{
		this.opening = true;
		HxMessageManager.post(HxMessageCode.YELL_WORDS, null);
	}

	bool opening;

	void open()
	{
		HxCreate.open(this, HxWinIds.WIN_BattleArray);
	}

	/// <summary>
	/// {AllHeroInfo [{HeroName, HeadMap, HeroId, Profession, IsEquip, Color, Career, StrengthenLevel,
	/// HeroStarLevel}], HeroTableInfo (the grid), UserYellWords}, then Show.
	/// </summary>
	public virtual void UICreated(object mark)
	{
		global::Array<object> cards = new global::Array<object>();
		foreach (object h in Hx_Hero_HeroManager.instance().heros)
		{
			Hx_Hero_Hero hero = (Hx_Hero_Hero) h;
			DynamicObject card = new DynamicObject();
			Reflect.setField(card, "HeroName", hero.hmodel.getName());
			Reflect.setField(card, "HeadMap", hero.hmodel.getPoint(default(Null<bool>)));
			Reflect.setField(card, "HeroId", hero.id);
			Reflect.setField(card, "Profession", Std.@string(hero.hmodel.getCareer()));
			Reflect.setField(card, "IsEquip", hero.hmodel.getLineupPos() >= 0);
			Reflect.setField(card, "Color", HxConstant.getEColorbyIndex(hero.getQuality()));
			Reflect.setField(card, "Career", hero.hmodel.getCareer());
			Reflect.setField(card, "StrengthenLevel", hero.hmodel.strengthenPro);
			Reflect.setField(card, "HeroStarLevel", hero.hmodel.getStar());
			cards.push(card);
		}
		DynamicObject page = new DynamicObject();
		Reflect.setField(page, "AllHeroInfo", cards);
		Reflect.setField(page, "HeroTableInfo", HxLineupControl.instance().getTableInfo());
		Reflect.setField(page, "UserYellWords", this.yellWords);
		HxBattleArray.output("PageInfo", page);
		HxBattleArray.output("Show", null);
	}

	public virtual void event_in(object v)
	{
		object param = Reflect.field(v, "EventParam");
		switch (Std.@string(Reflect.field(v, "EventThingsName")))
		{
			case "Hide":
				HxBattleArray.output("Hide", null);
				break;
			case "LeftToRight":
				HxLineupControl.instance().move(this, Std.@string(Reflect.field(param, "HeroToEquipId")), Runtime.toInt(Reflect.field(param, "EquipPos")));
				break;
			case "RightToLeft":
				HxLineupControl.instance().move(this, Std.@string(Reflect.field(param, "DeleteHeroId")), -1);
				break;
			case "RightToRight":
				// Two heroes of the grid trade cells, whichever of them was dragged.
				Hx_Hero_Hero there = Hx_Hero_HeroManager.instance().getHeroById(Std.@string(Reflect.field(param, "EquipPos1")));
				HxLineupControl.instance().move(this, Std.@string(Reflect.field(param, "EquipPos2")), there == null ? -1 : there.hmodel.getLineupPos());
				break;
			case "Change_Yell_Words":
				HxMessageManager.post(HxMessageCode.YELL_WORDS, param);
				break;
			case "GetHeroInfo":
				HxBattleArray.output("HeroInfo", HxBattleArray.heroInfo(Hx_Hero_HeroManager.instance().getHeroById(Std.@string(Reflect.field(param, "HeroId")))));
				break;
		}
	}

	/// <summary>
	/// The line-up moved: the grid shows it.
	/// </summary>
	public virtual void lineupChanged()
	{
		HxBattleArray.output("EquipInfo", HxLineupControl.instance().getTableInfo());
	}

	/// <summary>
	/// The shout {yellWords}, saved or asked for the window to open.
	/// </summary>
	public virtual void DyellWords(object v)
	{
		if (HxGatherHero.succeeded(v))
		{
			this.yellWords = Std.@string(Reflect.field(Reflect.field(v, "content"), "yellWords"));
		}
		if (this.opening)
		{
			this.opening = false;
			this.open();
		}
	}

	/// <summary>
	/// A hero's card on the line-up window: its attributes now and at its base (no star, no growth).
	/// </summary>
	static object heroInfo(Hx_Hero_Hero hero)
	{
		object a = hero.hmodel.getAttributes(default(Null<bool>));
		HxSkill skill = HxSkillManager.instance().getSkillById(hero.hmodel.getSkillId(default(Null<bool>)));
		object proto = hero.hmodel.proto;
		DynamicObject o = new DynamicObject();
		Reflect.setField(o, "HeroId", hero.id);
		Reflect.setField(o, "HeroName", hero.hmodel.getName());
		Reflect.setField(o, "NickName", hero.hmodel.getName());
		Reflect.setField(o, "HeadMap", hero.hmodel.getPoint(default(Null<bool>)));
		Reflect.setField(o, "HeroStarLevel", hero.hmodel.getStar());
		Reflect.setField(o, "Profession", TinyUI.Instance().GetCarrerChar(Std.@string(hero.hmodel.getCareer())));
		Reflect.setField(o, "HeroLevel", hero.hmodel.getLevel());
		Reflect.setField(o, "Color", HxConstant.getEColorbyIndex(hero.getQuality()));
		Reflect.setField(o, "HpValue", Reflect.field(a, "Hp"));
		Reflect.setField(o, "AttackValue", Reflect.field(a, "Attack"));
		Reflect.setField(o, "DefenseValue", Reflect.field(a, "Armor"));
		Reflect.setField(o, "SpeedValue", Reflect.field(a, "Speed"));
		Reflect.setField(o, "HitValue", Reflect.field(a, "Accuracy"));
		Reflect.setField(o, "EvasionValue", Reflect.field(a, "Miss"));
		Reflect.setField(o, "CriticalValue", Reflect.field(a, "Crit"));
		Reflect.setField(o, "BreakValue", Reflect.field(a, "Ignore"));
		Reflect.setField(o, "HpBaseValue", Reflect.field(proto, "hp"));
		Reflect.setField(o, "AttackBaseValue", Reflect.field(proto, "attack"));
		Reflect.setField(o, "DefenseBaseValue", Reflect.field(proto, "armor"));
		Reflect.setField(o, "SpeedBaseValue", Reflect.field(proto, "speed"));
		Reflect.setField(o, "Skill1", skill.name());
		Reflect.setField(o, "Skill2", "");
		Reflect.setField(o, "HeroState", hero.hmodel.getLineupPos() >= 0 ? "上阵" : "");
		Reflect.setField(o, "AdditionEffect", "");
		Reflect.setField(o, "NextLevelAdditionEffect", "");
		Reflect.setField(o, "Description", Std.@string(Reflect.field(proto, "description") ?? ""));
		Reflect.setField(o, "StrengthenLevel", hero.hmodel.strengthenPro);
		Reflect.setField(o, "StrengthenInfo", "+" + hero.hmodel.strengthenPro);
		Reflect.setField(o, "IsUserRole", hero.hmodel.isRole());
		return o;
	}
}
