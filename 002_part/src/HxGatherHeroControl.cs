using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// Hero collection: the heroes each chapter gives (the hero table's rows with that areaId), which of
/// them the role owns, and the hero cards shown in effects and stage tips.
/// </summary>
public class HxGatherHeroControl : haxe.lang.HxObject
{
	public static HxGatherHeroControl m_instance;

	/// <summary>
	/// The gather window (see HxGatherHero.instance).
	/// </summary>
	public HxGatherHero againInfo;

	/// <summary>
	/// The heroes gathered with full loyalty, as the server last sent them.
	/// </summary>
	public global::Array perfectGather = new global::Array<object>();

	readonly Dictionary<int, global::Array> areaHeros = new Dictionary<int, global::Array>();

	public static HxGatherHeroControl instance()
	{
		if (HxGatherHeroControl.m_instance == null)
		{
			HxGatherHeroControl.m_instance = new HxGatherHeroControl();
		}

		return HxGatherHeroControl.m_instance;
	}

	/// <summary>
	/// The card of an owned hero: {HeroName, ModelName, Occupation, Quality (colour name), SkillName,
	/// SkillCoordinate}.
	/// </summary>
	public virtual object getHeroAttr(Hx_Hero_Hero hero)
	{
		DynamicObject o = new DynamicObject();
		if (hero == null)
		{
			return o;
		}

		HxSkill skill = HxSkillManager.instance().getSkillById(hero.hmodel.getSkillId(default(Null<bool>)));
		Reflect.setField(o, "HeroName", hero.hmodel.getName());
		Reflect.setField(o, "ModelName", hero.hmodel.getModel());
		Reflect.setField(o, "Occupation", hero.hmodel.getCareer());
		Reflect.setField(o, "Quality", HxConstant.getEColorbyIndex(hero.getQuality()));
		Reflect.setField(o, "SkillName", skill.name());
		Reflect.setField(o, "SkillCoordinate", skill.getSkillMap());
		return o;
	}

	/// <summary>
	/// The card of a hero prototype: {Id, NickName, Quality (colour name), HeadPoint}.
	/// </summary>
	public virtual object getHeroProtoAttr(object proto)
	{
		DynamicObject o = new DynamicObject();
		object head = Reflect.field(proto, "headPoint");
		Reflect.setField(o, "Id", Reflect.field(proto, "id"));
		Reflect.setField(o, "NickName", Reflect.field(proto, "name"));
		Reflect.setField(o, "Quality", HxConstant.getEColorbyIndex(Runtime.toInt(Reflect.field(proto, "quality"))));
		Reflect.setField(o, "HeadPoint", head is string ? global::haxe.Json.parse((string) head) : head);
		return o;
	}

	/// <summary>
	/// The hero prototypes chapter areaId gives (read once until cleared).
	/// </summary>
	public virtual global::Array getAreaHeros(int areaId)
	{
		global::Array list;
		if (!this.areaHeros.TryGetValue(areaId, out list))
		{
			list = HxDataManager.instance().read("hero", "areaId", new global::Array<object>(new object[] { areaId }));
			this.areaHeros[areaId] = list;
		}

		return list;
	}

	/// <summary>
	/// Drops the chapter's list (after a hero of it was gained).
	/// </summary>
	public virtual void clearAreaHeros(int areaId)
	{
		this.areaHeros.Remove(areaId);
	}

	public virtual void setPerfectGatherArr(global::Array loyaltyInfo)
	{
		this.perfectGather = loyaltyInfo ?? new global::Array<object>();
	}

	/// <summary>
	/// The prototype ids of the heroes the role has gathered, as the server last sent them.
	/// </summary>
	public global::Array gathered = new global::Array<object>();

	/// <summary>
	/// The chapter the role is in, by the server's count (areaId).
	/// </summary>
	public int chapter = 1;

	/// <summary>
	/// The gather state of a reply's content: {gathered, chapter}.
	/// </summary>
	public virtual void setGatherState(object content)
	{
		this.gathered = (global::Array) Reflect.field(content, "gathered") ?? new global::Array<object>();
		this.chapter = System.Math.Max(1, Runtime.toInt(Reflect.field(content, "chapter")));
	}

	public virtual bool isGather(string protoId)
	{
		return HxArraySort.GetArrayIndex(this.gathered, protoId, null) >= 0;
	}

	/// <summary>
	/// -2 locked (its chapter not reached), -1 to buy, else the stars of the hero the role owns.
	/// </summary>
	public virtual int heroStatus(object proto)
	{
		Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().getHeroByProtoId(Runtime.toString(Reflect.field(proto, "id")));
		return hero != null ? hero.hmodel.getStar() : Runtime.toInt(Reflect.field(proto, "areaId")) > this.chapter ? -2 : -1;
	}

	/// <summary>
	/// What a gathered hero adds to every hero in the line-up: addAttr, and up to addAttrMax as it
	/// is strengthened to MaxStrength.
	/// </summary>
	public virtual int gatherAdd(object proto)
	{
		Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().getHeroByProtoId(Runtime.toString(Reflect.field(proto, "id")));
		int add = Runtime.toInt(Reflect.field(proto, "addAttr")), max = Runtime.toInt(Reflect.field(proto, "addAttrMax"));
		return add + ( hero == null ? 0 : ( max - add ) * hero.hmodel.strengthenPro / MaxStrength );
	}

	public const int MaxStrength = 5;

	/// <summary>
	/// The names of the gather bonus types 1-4.
	/// </summary>
	public static readonly string[] AddTypes = new string[] { "", "Attack", "Defense", "Hp", "Speed" };

	/// <summary>
	/// The chapters' heroes (the chapter table's rows, in order; their heroes by areaId).
	/// </summary>
	public virtual int chapterCount()
	{
		return HxDataManager.instance().read("chapter", null, null).length;
	}

	/// <summary>
	/// Sends the gather window a chapter's heroes (chapter: its areaId; -1: the chapter the role
	/// is in; with a legend open, as after a star-up from it: that legend and its chapter, as
	/// HxGatherHero.refresh sends them): {ChapterNum (page index), MaxChapterNum (last page index), CurrentProgress (gathered
	/// of the chapter), MaxProgress, PerfectLoyaltyInfo (by page: all its heroes gathered),
	/// StageHeroPointList (by page: its first hero's head), GatherHeroAdd ([0, At, De, Hp, Sp] of
	/// all gathered heroes), HeroInfo [{SampleId, IsGather, HeroStatus, Coordinate, Quality,
	/// HeroName, GesteBuy, StrengthLev}]}.
	/// </summary>
	public virtual void sendGatherbyCharter(Null<int> chapter, Null<int> mark, Null<bool> unused)
	{
		if (chapter.hasValue && chapter.value == -1 && HxGatherHero.instance().selected != null)
		{
			HxGatherHero.instance().refresh();
			return;
		}
		int area = ( chapter.hasValue && chapter.value > 0 ) ? chapter.value : this.chapter;
		int pages = this.chapterCount();
		global::Array<object> perfect = new global::Array<object>(), heads = new global::Array<object>(), heros = new global::Array<object>();
		global::Array<object> adds = new global::Array<object>(new object[] { 0, 0, 0, 0, 0 });
		int gatheredHere = 0, here = 0;
		for (int page = 1; page <= pages; page++)
		{
			global::Array protos = this.getAreaHeros(page);
			bool all = protos.length > 0;
			object head = null;
			for (int i = 0; i < protos.length; i++)
			{
				object proto = protos[i];
				string id = Runtime.toString(Reflect.field(proto, "id"));
				object card = this.getHeroProtoAttr(proto);
				head = head ?? Reflect.field(card, "HeadPoint");
				bool gather = this.isGather(id);
				all = all && gather;
				if (gather)
				{
					int type = Runtime.toInt(Reflect.field(proto, "addType"));
					adds[type] = Runtime.toInt(adds[type]) + this.gatherAdd(proto);
				}
				if (page != area)
				{
					continue;
				}
				Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().getHeroByProtoId(id);
				DynamicObject info = new DynamicObject();
				Reflect.setField(info, "SampleId", id);
				Reflect.setField(info, "IsGather", gather);
				Reflect.setField(info, "HeroStatus", this.heroStatus(proto));
				Reflect.setField(info, "Coordinate", Reflect.field(card, "HeadPoint"));
				Reflect.setField(info, "Quality", Reflect.field(card, "Quality"));
				Reflect.setField(info, "HeroName", Reflect.field(card, "NickName"));
				Reflect.setField(info, "GesteBuy", Runtime.toInt(Reflect.field(proto, "buyGeste")));
				Reflect.setField(info, "StrengthLev", hero == null ? null : (object) hero.hmodel.strengthenPro);
				heros.push(info);
				here++;
				gatheredHere += gather ? 1 : 0;
			}
			perfect.push(all);
			heads.push(head ?? new DynamicObject());
		}

		DynamicObject data = new DynamicObject();
		Reflect.setField(data, "ChapterNum", area <= pages ? area - 1 : -1);
		Reflect.setField(data, "MaxChapterNum", pages - 1);
		Reflect.setField(data, "CurrentProgress", gatheredHere);
		Reflect.setField(data, "MaxProgress", here);
		Reflect.setField(data, "PerfectLoyaltyInfo", perfect);
		Reflect.setField(data, "StageHeroPointList", heads);
		Reflect.setField(data, "GatherHeroAdd", adds);
		Reflect.setField(data, "HeroInfo", heros);
		HxGatherHero.instance().GatherHeroOut(mark.hasValue ? mark : new Null<int>(1, true), data);
	}

	/// <summary>
	/// A hero's legend: {Quality, HeroStatus, SkillCoordinate, ModelName, Occupation, HeroName,
	/// Life/Attack/Defense/SpeedQuality (aptitudes), SkillName, StrengthenShowText, Addtion,
	/// StrengthenEffect, Description, StrengthenLv, MaxStrengthLev, IsGather}.
	/// </summary>
	public virtual object getDetail(string protoId)
	{
		object proto = Hx_Hero_HeroManager.instance().getProto(protoId);
		if (proto == null)
		{
			return null;
		}
		Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().getHeroByProtoId(protoId);
		HxSkill skill = HxSkillManager.instance().getSkillById(Runtime.toString(Reflect.field(proto, "skillId")));
		int lv = hero == null ? 0 : hero.hmodel.strengthenPro;
		string type = AddTypes[Runtime.toInt(Reflect.field(proto, "addType"))];
		DynamicObject o = new DynamicObject();
		Reflect.setField(o, "Quality", HxConstant.getEColorbyIndex(hero == null ? Runtime.toInt(Reflect.field(proto, "quality")) : hero.getQuality()));
		Reflect.setField(o, "HeroStatus", this.heroStatus(proto));
		Reflect.setField(o, "SkillCoordinate", skill.getSkillMap());
		Reflect.setField(o, "ModelName", Reflect.field(proto, "model"));
		Reflect.setField(o, "Occupation", Reflect.field(proto, "career"));
		Reflect.setField(o, "HeroName", Reflect.field(proto, "name"));
		Reflect.setField(o, "LifeQuality", Reflect.field(proto, "hpMulti"));
		Reflect.setField(o, "AttackQuality", Reflect.field(proto, "attackMulti"));
		Reflect.setField(o, "DefenseQuality", Reflect.field(proto, "armorMulti"));
		Reflect.setField(o, "SpeedQuality", Reflect.field(proto, "speedMulti"));
		Reflect.setField(o, "SkillName", skill.name());
		Reflect.setField(o, "StrengthenShowText", "Lv." + lv + "/" + MaxStrength);
		Reflect.setField(o, "Addtion", type + " +" + this.gatherAdd(proto));
		Reflect.setField(o, "StrengthenEffect", type + " +" + Reflect.field(proto, "addAttrMax"));
		Reflect.setField(o, "Description", Runtime.toString(Reflect.field(proto, "description")) ?? "");
		Reflect.setField(o, "StrengthenLv", lv);
		Reflect.setField(o, "MaxStrengthLev", MaxStrength);
		Reflect.setField(o, "IsGather", this.isGather(protoId));
		return o;
	}

	/// <summary>
	/// The skills of the heroes the chapters give: [{Map, Name, Target, Effect}].
	/// </summary>
	public virtual global::Array getSkillExplain()
	{
		global::Array<object> list = new global::Array<object>();
		for (int page = 1; page <= this.chapterCount(); page++)
		{
			global::Array protos = this.getAreaHeros(page);
			for (int i = 0; i < protos.length; i++)
			{
				HxSkill skill = HxSkillManager.instance().getSkillById(Runtime.toString(Reflect.field(protos[i], "skillId")));
				DynamicObject o = new DynamicObject();
				Reflect.setField(o, "Map", skill.getSkillMap());
				Reflect.setField(o, "Name", skill.name());
				Reflect.setField(o, "Target", skill.targetDescription());
				Reflect.setField(o, "Effect", skill.description());
				list.push(o);
			}
		}
		return list;
	}
}
