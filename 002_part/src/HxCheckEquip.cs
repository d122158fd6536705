using System;
using haxe.lang;

/// <summary>
/// Viewing another role's heroes and equipment (node "CheckEquip", opened by "GameContainer"/
/// ViewEquip from the chat, friends or ranking with {WindId, Name}): the server sends that role's
/// line-up with the equipment, runes and gems each hero wears, its destiny and the titles it wears;
/// the heroes' properties are computed here at that role's level, with its gems raised by its destiny,
/// whose gem bonus shows as the destiny window shows it. The ranking row menu's GameContainer/AddFriend asks the server to add that role as a friend, and its Chat talks to him in private.
/// </summary>
public class HxCheckEquip : haxe.lang.HxObject
{
	public static HxCheckEquip m_instance;

	/// <summary>The aptitude bars' full length.</summary>
	public const int MultiLength = 600;

	/// <summary>The other role as the server sent it; the window it was asked from; the hero shown (1-based).</summary>
	public object other;
	int winId;
	int hero = 1;
	bool shown;

	/// <summary>Another role's hero: it fights at that role's level.</summary>
	class OtherHero : Hx_Hero_HeroModel
	{
		public int level;

		public OtherHero(object record, object proto, int level) : base(record, proto)
		{
			this.level = level;
		}

		public override int getLevel()
		{
			return this.level;
		}
	}

	public HxCheckEquip()
	{
	}

	public static HxCheckEquip instance()
	{
		if (HxCheckEquip.m_instance == null)
		{
			HxCheckEquip.m_instance = new HxCheckEquip();
		}
		return HxCheckEquip.m_instance;
	}

	void output(string from, string things, object param)
	{
		HxMain.output(from, "CheckEquip", things, param);
	}

	public virtual void Dcheck(object v)
	{
		object c = HxMessageManager.content(v);
		if (c == null)
		{
			return;
		}
		this.other = c;
		this.hero = 1;
		if (this.shown)
		{
			this.show();
			return;
		}
		HxCreate.open(this, HxWinIds.WIN_CheckEquip, HxWinIds.WIN_CheckEquip);
	}

	public virtual void UICreated(object mark)
	{
		this.shown = true;
		this.output("HxCheckEquipShowClose", "Show", null);
		this.show();
	}

	global::Array heroes()
	{
		return (Reflect.field(this.other, "heroes") as global::Array) ?? new global::Array<object>();
	}

	OtherHero model(object record)
	{
		return new OtherHero(record, Hx_Hero_HeroManager.instance().getProto(Std.@string(Reflect.field(record, "sampleId"))), HxBagFrame.num(this.other, "level"));
	}

	/// <summary>The heads, the hero's model, properties, equipment and runes, and the line-up's fight power.</summary>
	void show()
	{
		HxBagFrame bag = HxBagFrame.instance();
		global::Array heroes = this.heroes();
		global::Array<object> info = new global::Array<object>();
		int power = 0;
		for (int i = 0; i < 5; i++)
		{
			object r = heroes.__get(i);
			object head = r == null ? HxMain.obj("X", 0, "Y", 0) : this.head(r);
			info.push(HxMain.obj("IsUnlock", r != null, "IsBlank", false, "HeadMapX", HxBagFrame.num(head, "X"), "HeadMapY", HxBagFrame.num(head, "Y")));
			if (r != null)
			{
				power += HxBagFrame.num(this.attributes(r), "FightPower");
			}
		}
		object record = heroes.__get(System.Math.Max(0, System.Math.Min(heroes.length - 1, this.hero - 1)));
		if (record == null)
		{
			return;
		}
		OtherHero m = this.model(record);
		this.output("HxCheckEquipAceept", "SelectInit", HxMain.obj("SelectedIndex", this.hero, "Info", info, "ShowHero", true, "ModeName", m.getModel(), "ShowWing", false, "WingId", 0));
		object[] slots = bag.worn((global::Array)Reflect.field(record, "equips"), Std.@string(Reflect.field(record, "id")));
		object a = this.attributes(record);
		int quality = m.isRole() ? HxConstant.getQualityByGrowth((int)m.getGrowth()) : m.getQuality();
		int destiny = HxBagFrame.num(this.other, "destiny");
		global::Array worn = (Reflect.field(this.other, "titles") as global::Array) ?? new global::Array<object>();
		global::Array<object> titles = new global::Array<object>();
		for (int i = 0; i < worn.length; i++)
		{
			titles.push(Reflect.field(worn.__get(i), "point"));
		}
		this.output("HxCheckEquipAceept", "PropertyInit", HxMain.obj("Star", m.getStar(), "HeroTitleList", titles, "GemBuffLevel", Std.@string(destiny), "GemBuffTip", HxTianMing.GEM_BONUS * destiny + "%",
			"Quality", HxConstant.getEColorbyIndex(quality), "NickName", m.isRole() ? Reflect.field(this.other, "nickname") : m.getName(), "Color", HxConstant.getEColorbyIndex(quality),
			"Level", m.getLevel(), "Career", Std.@string(m.getCareer()), "MultiLength", MultiLength, "HealthMulti", HxBagFrame.num(a, "HealthMulti"),
			"AttackMulti", HxBagFrame.num(a, "AttackMulti"), "ArmorMulti", HxBagFrame.num(a, "ArmorMulti"), "SpeedMulti", HxBagFrame.num(a, "SpeedMulti"),
			"Health", HxBagFrame.num(a, "Hp"), "Attack", HxBagFrame.num(a, "Attack"), "Armor", HxBagFrame.num(a, "Armor"), "Speed", HxBagFrame.num(a, "Speed"),
			"Accuracy", HxBagFrame.num(a, "Accuracy"), "Miss", HxBagFrame.num(a, "Miss"), "Crit", HxBagFrame.num(a, "Crit"), "Ignore", HxBagFrame.num(a, "Ignore")));
		global::Array<object> equip = new global::Array<object>();
		for (int i = 0; i < slots.Length; i++)
		{
			object e = slots[i];
			equip.push(e == null ? HxMain.obj("Id", null) : HxMain.obj("Id", Reflect.field(e, "uid"), "Combine", 0, "Level", HxBagFrame.num(e, "level"),
				"HeadPoint", HxBagFrame.parsed(bag.equipRow(Std.@string(Reflect.field(e, "id"))), "goodPoint"), "Index", i));
		}
		global::Array runes = (Reflect.field(record, "runes") as global::Array) ?? new global::Array<object>();
		global::Array<object> tatoo = new global::Array<object>();
		for (int i = 0; i < 8; i++)
		{
			object r = runes.__get(HxArraySort.GetArrayIndex(runes, i, "slot"));
			object row = r == null ? null : HxTattoo.instance().rune(Reflect.field(r, "sampleId"));
			tatoo.push(r == null ? HxMain.obj("SampleId", null) : HxMain.obj("SampleId", Reflect.field(r, "sampleId"), "Level", HxBagFrame.num(r, "level"),
				"Map", HxMain.obj("X", HxBagFrame.num(row, "x"), "Y", HxBagFrame.num(row, "y")), "Index", i));
		}
		DynamicObject empty = HxMain.obj("X", 0, "Y", 0);
		this.output("HxCheckEquipAceept", "TexEquipInit", HxMain.obj("Equips", HxMain.obj("equip", equip, "EmptyUV", empty), "Tatoos", HxMain.obj("tatoo", tatoo, "EmptyUV", empty)));
		this.output("HxCheckEquipAceept", "GatherInit", HxMain.obj("Gather", new global::Array<object>(), "FightPower", power, "WindowId", HxMain.obj("WindId", this.winId)));
	}

	/// <summary>A hero of that role's: its properties with what it wears, the gems and runes in it and that role's destiny.</summary>
	object attributes(object record)
	{
		HxBagFrame bag = HxBagFrame.instance();
		return bag.attributes(this.model(record), bag.worn((global::Array)Reflect.field(record, "equips"), Std.@string(Reflect.field(record, "id"))),
			Reflect.field(record, "gems") as global::Array, Reflect.field(record, "runes") as global::Array, HxBagFrame.num(this.other, "destiny"));
	}

	object head(object record)
	{
		return HxBagFrame.truthy(Reflect.field(record, "role")) ? HxSystemConfigure.instance().getUserPoint(HxBagFrame.num(this.other, "sex"), null)
			: HxBagFrame.parsed(Hx_Hero_HeroManager.instance().getProto(Std.@string(Reflect.field(record, "sampleId"))), "headPoint");
	}

	/// <summary>A worn piece's or rune's name and property, as a tip.</summary>
	void tip(object p, bool rune)
	{
		if (rune)
		{
			object row = HxTattoo.instance().rune(Reflect.field(p, "Id"));
			HxMessageManager.Notice(Std.@string(Reflect.field(row, "name")) + "  " + Std.@string(Reflect.field(row, "desc")), default(string));
			return;
		}
		object record = this.heroes().__get(this.hero - 1);
		global::Array equips = (global::Array)Reflect.field(record, "equips");
		object e = equips.__get(HxArraySort.GetArrayIndex(equips, Reflect.field(p, "Id"), "uid"));
		if (e != null)
		{
			HxMessageManager.Notice(Std.@string(Reflect.field(HxBagFrame.instance().equipRow(Std.@string(Reflect.field(e, "id"))), "name")) + " +" + HxBagFrame.num(e, "level") + "  " + HxBagFrame.instance().property(e), default(string));
		}
	}

	public virtual void event_in(object v)
	{
		string from = Std.@string(Reflect.field(v, "EventFrom"));
		string things = Std.@string(Reflect.field(v, "EventThingsName"));
		object p = Reflect.field(v, "EventParam");
		if (things == "ViewEquip")
		{
			this.winId = HxBagFrame.num(p, "WindId");
			HxMessageManager.send(HxMessageCode.CHECK_EQUIP, HxMain.obj("name", Reflect.field(p, "Name")));
		}
		else if (things == "AddFriend")
		{
			HxMessageManager.send(HxMessageCode.FRIEND_ADD, HxMain.obj("name", Reflect.field(p, "Name")));
		}
		else if (things == "Chat")
		{
			HxChat.instance().talkFrom(HxBagFrame.num(p, "WindId"), Std.@string(Reflect.field(p, "Name")));
		}
		else if (from == "UICheckEquipPeople" && things == "Hide")
		{
			this.shown = false;
			this.output("HxCheckEquipShowClose", "Hide", null);
		}
		else if (things == "Left_click")
		{
			this.hero = Runtime.toInt(p);
			this.show();
		}
		else if (from == "UICheckEquip")
		{
			this.tip(p, things == "Tattoo");
		}
	}
}
