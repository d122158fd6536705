using System.Collections.Generic;
using haxe.lang;

/// <summary>
/// The role's bag: one stack per item, as the server keeps it ({id, amount} records), changed
/// locally where a reply says what was used or gained.
/// </summary>
public class HxBagControl : haxe.lang.HxObject
{
	/// <summary>
	/// The item that protects growth from falling on a failed growth upgrade.
	/// </summary>
	public static string ZiZhiProtectID = "it:zizhibh";

	public static HxBagControl m_instance;

	readonly Dictionary<string, Hx_Goods_Goods> goods = new Dictionary<string, Hx_Goods_Goods>();

	public static HxBagControl instance()
	{
		if (HxBagControl.m_instance == null)
		{
			HxBagControl.m_instance = new HxBagControl();
		}

		return HxBagControl.m_instance;
	}

	/// <summary>
	/// Asks the server for the bag (DbagList).
	/// </summary>
	public virtual void init()
	{
		HxMessageManager.post(HxMessageCode.BAG_LIST, null);
	}

	public virtual void DbagList(object v)
	{
		if (Runtime.eq(Reflect.field(v, "code"), 0))
		{
			this.setGoods(Reflect.field(Reflect.field(v, "content"), "bag"));
		}
	}

	/// <summary>
	/// The whole bag, [{id, amount}].
	/// </summary>
	public virtual void setGoods(object records)
	{
		this.goods.Clear();
		this.refreshGoods(records);
	}

	/// <summary>
	/// New amounts for the items listed, [{id, amount}]; the rest stay.
	/// </summary>
	public virtual void refreshGoods(object records)
	{
		global::Array list = records as global::Array;
		for (int i = 0; list != null && i < list.length; i++)
		{
			Hx_Goods_Goods g = this.getGoodByProtoId(Runtime.toString(Reflect.field(list[i], "id")));
			g.amount = System.Math.Max(0, Runtime.toInt(Reflect.field(list[i], "amount")));
		}
	}

	/// <summary>
	/// The stack of an item; one the role does not hold is an empty stack, kept so later changes
	/// land on it.
	/// </summary>
	public virtual Hx_Goods_Goods getGoodByProtoId(string protoId)
	{
		Hx_Goods_Goods g;
		if (!this.goods.TryGetValue(protoId, out g))
		{
			g = new Hx_Goods_Goods(protoId, HxDataManager.instance().getItemSO(protoId), 0);
			this.goods[protoId] = g;
		}

		return g;
	}

	public virtual int getAmount(string protoId)
	{
		Hx_Goods_Goods g;
		return this.goods.TryGetValue(protoId, out g) ? g.getAmount() : 0;
	}

	public virtual void addGoods(string protoId, int n)
	{
		this.getGoodByProtoId(protoId).addAmount(n);
	}

	/// <summary>
	/// The stacks the role holds (amount above 0), by item id.
	/// </summary>
	public virtual global::Array<object> getGoodsList()
	{
		List<string> ids = new List<string>(this.goods.Keys);
		ids.Sort(string.CompareOrdinal);
		global::Array<object> list = new global::Array<object>();
		foreach (string id in ids)
		{
			if (this.goods[id].getAmount() > 0)
			{
				list.push(this.goods[id]);
			}
		}

		return list;
	}

	/// <summary>
	/// Opens the bag window, as its main-menu button does.
	/// </summary>
	public virtual void DO_OpenBag(object unused, Null<int> mark, object unused2)
	{
		HxMain.root.event_in(HxMain.evt("UIMenuBagFrame", "Menu", "Show", null));
	}
}
