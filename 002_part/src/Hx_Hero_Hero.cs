using haxe.lang;

/// <summary>
/// One hero the role owns: its id (the user id followed by the prototype id) and its model.
/// </summary>
public class Hx_Hero_Hero : haxe.lang.HxObject
{
	public string id;

	public Hx_Hero_HeroModel hmodel;

	public Hx_Hero_Hero(object record, object proto)
	{
		this.id = Runtime.toString(Reflect.field(record, "id"));
		this.hmodel = new Hx_Hero_HeroModel(record, proto);
	}

	/// <summary>
	/// A hero with growth has the quality of its growth (HxConstant.getQualityByGrowth); one without
	/// has its prototype's.
	/// </summary>
	public virtual int getQuality()
	{
		return this.hmodel.getGrowth() > 0 ? HxConstant.getQualityByGrowth((int) this.hmodel.getGrowth()) : this.hmodel.getQuality();
	}

	/// <summary>
	/// The hero's picture tile {X, Y}.
	/// </summary>
	public virtual object getHeroPoint()
	{
		return this.hmodel.getHeroPoint();
	}
}
