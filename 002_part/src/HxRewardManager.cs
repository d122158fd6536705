using haxe.lang;

/// <summary>
/// The drops of the stage on show: the reward table's rows for it ({id, fixed}, fixed being JSON
/// text of [{type, code, amount}]) split into the items and the heroes they give.
/// </summary>
public class HxRewardManager : haxe.lang.HxObject
{
	public static HxRewardManager m_instance;

	public global::Array<object> gateItems = new global::Array<object>();

	public global::Array<object> gateHeros = new global::Array<object>();

	public static HxRewardManager instance()
	{
		if (HxRewardManager.m_instance == null)
		{
			HxRewardManager.m_instance = new HxRewardManager();
		}

		return HxRewardManager.m_instance;
	}

	/// <summary>
	/// The [{type, code, amount}] entries of a reward row.
	/// </summary>
	public static global::Array entries(object row)
	{
		object fixedList = Reflect.field(row, "fixed");
		if (fixedList is string)
		{
			fixedList = global::haxe.Json.parse((string) fixedList);
		}

		return (global::Array) fixedList ?? new global::Array<object>();
	}

	public virtual void setGateReward(global::Array rows)
	{
		this.gateItems = new global::Array<object>();
		this.gateHeros = new global::Array<object>();
		for (int i = 0; rows != null && i < rows.length; i++)
		{
			foreach (object e in HxRewardManager.entries(rows[i]))
			{
				object type = Reflect.field(e, "type");
				global::Array<object> list = Runtime.eq(type, HxRewardType.TYPE_ITEM) ? this.gateItems : Runtime.eq(type, HxRewardType.TYPE_HERO) ? this.gateHeros : null;
				if (list != null && HxArraySort.GetArrayIndex(list, Reflect.field(e, "code"), null) < 0)
				{
					list.push(Reflect.field(e, "code"));
				}
			}
		}
	}

	/// <summary>
	/// The item ids the stage drops.
	/// </summary>
	public virtual global::Array<object> getGateItemReward()
	{
		return this.gateItems;
	}

	/// <summary>
	/// The hero prototype ids the stage gives.
	/// </summary>
	public virtual global::Array<object> getGateHeroReward()
	{
		return this.gateHeros;
	}
}
