using haxe.lang;

/// <summary>
/// One stack of goods: the item row (proto: id, name, quality, level, goodPoint, goldPrice, sellPrice,
/// desc, from) and how many the role holds.
/// </summary>
public class Hx_Goods_Goods : haxe.lang.HxObject
{
	public string protoId;

	public object proto;

	public int amount;

	public Hx_Goods_Goods(string protoId, object proto, int amount)
	{
		this.protoId = protoId;
		this.proto = proto ?? new DynamicObject();
		this.amount = amount < 0 ? 0 : amount;
	}

	public virtual int getAmount()
	{
		return this.amount;
	}

	/// <summary>
	/// Adds (or, negative, takes) n; a stack never goes below 0.
	/// </summary>
	public virtual void addAmount(int n)
	{
		this.amount = System.Math.Max(0, this.amount + n);
	}

	/// <summary>
	/// The icon's tile {X, Y} (the row keeps it as JSON text).
	/// </summary>
	public virtual object getPoint()
	{
		object p = Reflect.field(this.proto, "goodPoint");
		return p is string ? global::haxe.Json.parse((string) p) : p;
	}

	public virtual string getName()
	{
		return Runtime.toString(Reflect.field(this.proto, "name")) ?? this.protoId;
	}

	public virtual int getQuality()
	{
		return Runtime.toInt(Reflect.field(this.proto, "quality"));
	}

	public virtual int getGoldBuyPrice()
	{
		return Runtime.toInt(Reflect.field(this.proto, "goldPrice"));
	}

	public virtual int getSellPrice()
	{
		return Runtime.toInt(Reflect.field(this.proto, "sellPrice"));
	}

	public virtual string getDes()
	{
		return Runtime.toString(Reflect.field(this.proto, "desc")) ?? "";
	}

	/// <summary>
	/// Where the item comes from, as the tips say it.
	/// </summary>
	public virtual string getDes_from_where()
	{
		return Runtime.toString(Reflect.field(this.proto, "from")) ?? "";
	}
}
