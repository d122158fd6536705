using haxe.lang;

/// <summary>
/// The line-up: how many heroes it takes (its open cells, by the role's level), where they stand
/// on its grid of nine (a hero's lineupPos), and moving them there through the server.
/// </summary>
public class HxLineupControl : haxe.lang.HxObject
{
	public static HxLineupControl m_instance;

	/// <summary>
	/// The level each cell opens at.
	/// </summary>
	static readonly int[] CellLevels = new int[] { 1, 1, 10, 20, 30 };

	public static HxLineupControl instance()
	{
		if (HxLineupControl.m_instance == null)
		{
			HxLineupControl.m_instance = new HxLineupControl();
		}

		return HxLineupControl.m_instance;
	}

	/// <summary>
	/// The number of open cells.
	/// </summary>
	public virtual int setLineUpGrid()
	{
		int level = HxRoleUser.instance().getLevel(), cells = 0;
		foreach (int open in CellLevels)
		{
			if (level >= open)
			{
				cells++;
			}
		}

		return cells;
	}

	/// <summary>
	/// The module of the screen that moved a hero: its lineupChanged() runs when the server has
	/// saved the move.
	/// </summary>
	public object owner;

	/// <summary>
	/// Puts a hero on cell pos (0-8; -1 takes it out); a hero standing there goes to the mover's
	/// cell.
	/// </summary>
	public virtual void move(object owner, string heroId, int pos)
	{
		this.owner = owner;
		HxMessageManager.post(HxMessageCode.LINEUP_MOVE, "{\"heroId\":\"" + heroId + "\",\"pos\":" + pos + "}");
	}

	/// <summary>
	/// The line-up saved {heroes (all the role's records)}.
	/// </summary>
	public virtual void DlineupMove(object v)
	{
		if (HxGatherHero.succeeded(v))
		{
			Hx_Hero_HeroManager.instance().setHeros(Reflect.field(Reflect.field(v, "content"), "heroes"));
			HxSystemConfigure.instance().refreshUserInfo(default(Null<int>));
			if (this.owner != null)
			{
				Runtime.callField(this.owner, "lineupChanged", Runtime.hash("lineupChanged"), new global::Array<object>());
			}
		}
	}

	/// <summary>
	/// The grid as the line-up screens show it: nine {TableId (1-9), EquipHeroInfo {HeroId,
	/// HeadMap, ModelName, HeroName, ShowWing, WingId} or null}.
	/// </summary>
	public virtual global::Array<object> getTableInfo()
	{
		global::Array<object> cells = new global::Array<object>();
		for (int i = 0; i < 9; i++)
		{
			DynamicObject cell = new DynamicObject();
			Reflect.setField(cell, "TableId", i + 1);
			Reflect.setField(cell, "EquipHeroInfo", null);
			cells.push(cell);
		}
		foreach (object h in Hx_Hero_HeroManager.instance().getLineUpHerosAll())
		{
			Hx_Hero_Hero hero = (Hx_Hero_Hero) h;
			int pos = hero.hmodel.getLineupPos();
			if (pos < 9)
			{
				Reflect.setField(cells[pos], "EquipHeroInfo", HxLineupControl.equipInfo(hero));
			}
		}
		return cells;
	}

	public static object equipInfo(Hx_Hero_Hero hero)
	{
		DynamicObject o = new DynamicObject();
		Reflect.setField(o, "HeroId", hero.id);
		Reflect.setField(o, "HeadMap", hero.hmodel.getPoint(default(Null<bool>)));
		Reflect.setField(o, "ModelName", hero.hmodel.getModel());
		Reflect.setField(o, "HeroName", hero.hmodel.getName());
		Reflect.setField(o, "ShowWing", false);
		Reflect.setField(o, "WingId", 0);
		return o;
	}
}
