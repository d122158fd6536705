using System;
using haxe.lang;

/// <summary>
/// The static tables. A read is a request {Table, Key, Values (the parameters), Owner, Id}: the
/// getters read at once through MainMc.data_out (the rows come back here through HxMain.data_in
/// before data_out returns), the loads through MainMc.data_out_asyn, and the rows go to the Owner's
/// DataReady one frame later as {EventThingsName: the request, EventParam: rows}.
/// </summary>
public class HxDataManager : haxe.lang.HxObject
{
	public const int LOAD_Sync = 0;
	public const int LOAD_StoryConfig_ID = 1;
	public const int LOAD_RewardByIds = 2;
	public const int LOAD_ChapterStar = 3;
	public const int LOAD_FightNameSample = 4;
	public const int LOAD_SkillByIds = 5;
	public const int LOAD_HeroByIds = 6;

	public static HxDataManager m_instance;

	/// <summary>
	/// The rows of the last read at once.
	/// </summary>
	public global::Array rows;

	public HxDataManager()
	{
	}

	public static HxDataManager instance()
	{
		if (HxDataManager.m_instance == null)
		{
			HxDataManager.m_instance = new HxDataManager();
		}
		return HxDataManager.m_instance;
	}

	static DynamicObject request(object req, int id, string table, string key, global::Array values, string owner)
	{
		DynamicObject r = req as DynamicObject ?? new DynamicObject();
		Reflect.setField(r, "Id", id);
		Reflect.setField(r, "Table", table);
		Reflect.setField(r, "Key", key);
		Reflect.setField(r, "Values", values);
		Reflect.setField(r, "Owner", owner);
		return r;
	}

	public virtual void DataReady(object v)
	{
		this.rows = (global::Array)Reflect.field(v, "EventParam");
	}

	/// <summary>
	/// The rows of table whose key is one of values (all rows when key is null), read at once.
	/// </summary>
	public virtual global::Array read(string table, string key, global::Array values)
	{
		this.rows = new global::Array<object>();
		HxMain.root.MainMc.data_out(HxDataManager.request(null, LOAD_Sync, table, key, values, "HxDataManager"));
		return this.rows;
	}

	object first(string table, string key, object value)
	{
		return this.read(table, key, new global::Array<object>(new object[] { value })).__get(0);
	}

	void load(object req, int id, string table, string key, global::Array values, string owner)
	{
		HxMain.root.MainMc.data_out_asyn(HxDataManager.request(req, id, table, key, values, owner));
	}

	public virtual global::Array getGuideConfig()
	{
		return this.read("guide", null, null);
	}

	public virtual object getItemSO(string id)
	{
		return this.first("item", "id", id);
	}

	/// <summary>
	/// "All" gives every stage; an id gives that stage.
	/// </summary>
	public virtual object getStageSO(string id)
	{
		return id == "All" ? (object)this.read("stage", null, null) : this.first("stage", "id", id);
	}

	public virtual global::Array getStageByAreaId(int areaId)
	{
		return this.read("stage", "areaId", new global::Array<object>(new object[] { areaId }));
	}

	public virtual global::Array getMenuConfig()
	{
		return this.read("menu", null, null);
	}

	public virtual global::Array getBuffByIds(global::Array ids)
	{
		return this.read("buff", "id", ids);
	}

	public virtual global::Array getTaskByIds(global::Array ids)
	{
		return this.read("task", "id", ids);
	}

	public virtual void loadStoryConfigById(object req, string id)
	{
		this.load(req, LOAD_StoryConfig_ID, "story", "id", new global::Array<object>(new object[] { id }), "HxStoryManager");
	}

	public virtual void loadRewardsByIds(object req, global::Array ids)
	{
		this.load(req, LOAD_RewardByIds, "reward", "id", ids, "HxWorldMapControl");
	}

	public virtual void loadSkillByIds(object req, global::Array ids)
	{
		this.load(req, LOAD_SkillByIds, "skill", "id", ids, "HxSkillManager");
	}

	public virtual void loadHeroByIds(object req, global::Array ids, Null<bool> unused)
	{
		this.load(req, LOAD_HeroByIds, "hero", "id", ids, "Hx_Hero_HeroManager");
	}

	public virtual void loadChapterStar()
	{
		this.load(null, LOAD_ChapterStar, "chapter", null, null, "HxWorldMapControl");
	}

	/// <summary>
	/// Its owner takes the rows alone.
	/// </summary>
	public virtual void loadFightNameSample()
	{
		DynamicObject req = new DynamicObject();
		Reflect.setField(req, "Rows", true);
		this.load(req, LOAD_FightNameSample, "fightname", null, null, "HxPeopleProperty");
	}
}
