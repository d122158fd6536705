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
	/// Sends the gather window a chapter's heroes (-1: the chapter the role is in): {ChapterNum,
	/// MaxChapterNum, CurrentProgress (owned), MaxProgress, PerfectLoyaltyInfo, StageHeroPointList
	/// [{Id, HeadPoint, Quality, NickName, Own, StarLv}], GatherHeroAdd}.
	/// </summary>
	public virtual void sendGatherbyCharter(Null<int> chapter, Null<int> mark, Null<bool> unused)
	{
		int maxChapter = HxWorldMapControl.getCurrentChapter();
		int area = ( chapter.hasValue && chapter.value > 0 ) ? chapter.value : maxChapter;
		global::Array protos = this.getAreaHeros(area);
		global::Array<object> heros = new global::Array<object>();
		int owned = 0;
		for (int i = 0; i < protos.length; i++)
		{
			object card = this.getHeroProtoAttr(protos[i]);
			Hx_Hero_Hero hero = Hx_Hero_HeroManager.instance().getHeroByProtoId(Runtime.toString(Reflect.field(protos[i], "id")));
			Reflect.setField(card, "Own", hero != null);
			Reflect.setField(card, "StarLv", hero == null ? 0 : hero.hmodel.getStar());
			owned += hero == null ? 0 : 1;
			heros.push(card);
		}

		DynamicObject data = new DynamicObject();
		Reflect.setField(data, "ChapterNum", area);
		Reflect.setField(data, "MaxChapterNum", maxChapter);
		Reflect.setField(data, "CurrentProgress", owned);
		Reflect.setField(data, "MaxProgress", protos.length);
		Reflect.setField(data, "PerfectLoyaltyInfo", this.perfectGather);
		Reflect.setField(data, "StageHeroPointList", heros);
		Reflect.setField(data, "GatherHeroAdd", new global::Array<object>());
		HxGatherHero.instance().GatherHeroOut(mark.hasValue ? mark : new Null<int>(1, true), data);
	}
}
