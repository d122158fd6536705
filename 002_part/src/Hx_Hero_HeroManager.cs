using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// The role's heroes, as the server keeps them ([{id, sampleId, role, star, qualityLevel,
/// strengthLevel, lineupPos}] records), with their prototypes from the hero table.
/// </summary>
public class Hx_Hero_HeroManager : haxe.lang.HxObject
{
	public static Hx_Hero_HeroManager m_instance;

	public global::Array<object> heros = new global::Array<object>();

	readonly Dictionary<string, object> protos = new Dictionary<string, object>();

	public static Hx_Hero_HeroManager instance()
	{
		if (Hx_Hero_HeroManager.m_instance == null)
		{
			Hx_Hero_HeroManager.m_instance = new Hx_Hero_HeroManager();
		}

		return Hx_Hero_HeroManager.m_instance;
	}

	/// <summary>
	/// Asks the server for the role's heroes (DheroList), and the runes, gems and equipment they wear,
	/// which their attributes count (HxBagFrame.attributes).
	/// </summary>
	public virtual void init()
	{
		HxMessageManager.post(HxMessageCode.HERO_LIST, null);
		HxMessageManager.send(HxMessageCode.TATTOO_INIT, "{}");
		HxMessageManager.send(HxMessageCode.GEM_INIT, "{}");
		HxMessageManager.send(HxMessageCode.BAG_INFO, null);
	}

	/// <summary>
	/// {heroes, titles (the titles the role wears, [{id, point}])}.
	/// </summary>
	public virtual void DheroList(object v)
	{
		if (Runtime.eq(Reflect.field(v, "code"), 0))
		{
			this.setHeros(Reflect.field(Reflect.field(v, "content"), "heroes"));
			HxPeopleProperty.instance().setHeroTitleList((global::Array) Reflect.field(Reflect.field(v, "content"), "titles") ?? new global::Array<object>());
		}
	}

	/// <summary>
	/// A row of the hero table (read once), or null.
	/// </summary>
	public virtual object getProto(string protoId)
	{
		object row;
		if (!this.protos.TryGetValue(protoId ?? "", out row))
		{
			row = HxDataManager.instance().read("hero", "id", new global::Array<object>(new object[] { protoId })).__get(0);
			this.protos[protoId ?? ""] = row;
		}

		return row;
	}

	/// <summary>
	/// The rows of loadHeroByIds, kept.
	/// </summary>
	public virtual void DataReady(object v)
	{
		global::Array rows = (global::Array) Reflect.field(v, "EventParam");
		for (int i = 0; rows != null && i < rows.length; i++)
		{
			this.protos[Runtime.toString(Reflect.field(rows[i], "id"))] = rows[i];
		}
	}

	/// <summary>
	/// All the role's heroes.
	/// </summary>
	public virtual void setHeros(object records)
	{
		this.heros = new global::Array<object>();
		global::Array list = records as global::Array;
		for (int i = 0; list != null && i < list.length; i++)
		{
			this.creatHero(list[i]);
		}
	}

	/// <summary>
	/// Adds a hero from its record; a record of a hero already there updates it.
	/// </summary>
	public virtual Hx_Hero_Hero creatHero(object record)
	{
		Hx_Hero_Hero hero = this.getHeroById(Runtime.toString(Reflect.field(record, "id")));
		if (hero != null)
		{
			hero.hmodel.setRecord(record);
			return hero;
		}

		hero = new Hx_Hero_Hero(record, this.getProto(Runtime.toString(Reflect.field(record, "sampleId"))));
		this.heros.push(hero);
		return hero;
	}

	public virtual Hx_Hero_Hero getHeroById(string id)
	{
		int i = HxArraySort.GetArrayIndex(this.heros, id, "id");
		return i < 0 ? null : (Hx_Hero_Hero) this.heros[i];
	}

	public virtual Hx_Hero_Hero getHeroByProtoId(string protoId)
	{
		int i = HxArraySort.GetArrayIndex(this.heros, protoId, "hmodel.prototypeId");
		return i < 0 ? null : (Hx_Hero_Hero) this.heros[i];
	}

	public virtual Hx_Hero_Hero getRoleHero()
	{
		int i = HxArraySort.GetArrayIndex(this.heros, true, "hmodel.role");
		return i < 0 ? null : (Hx_Hero_Hero) this.heros[i];
	}

	/// <summary>
	/// The heroes in the line-up, by slot.
	/// </summary>
	public virtual global::Array getLineUpHerosAll()
	{
		global::Array<object> inLineup = new global::Array<object>();
		foreach (object h in this.heros)
		{
			if (((Hx_Hero_Hero) h).hmodel.getLineupPos() >= 0)
			{
				inLineup.push(h);
			}
		}

		return HxArraySort.sortArrayByKeys(inLineup, new global::Array<object>(new object[] { "hmodel.lineupPos" }), new global::Array<int>(new int[] { HxArraySort.NUMERIC | HxArraySort.ASC }));
	}

	/// <summary>
	/// The prototypes of the heroes the selected stage gives (its reward rows' heroes, see
	/// HxRewardManager.setGateReward).
	/// </summary>
	public virtual global::Array getHerosByTollgate()
	{
		global::Array<object> list = new global::Array<object>();
		foreach (object id in HxRewardManager.instance().getGateHeroReward())
		{
			object proto = this.getProto(Runtime.toString(id));
			if (proto != null)
			{
				list.push(proto);
			}
		}

		return list;
	}
}
