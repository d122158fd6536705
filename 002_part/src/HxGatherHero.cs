using haxe.lang;

/// <summary>
/// The gather-hero window's side of the logic: what goes out to it (on_GatherHero_info and
/// on_HxGatherHeroShowClose) and the opening of a hero's legend.
/// </summary>
public class HxGatherHero : haxe.lang.HxObject
{
	public static HxGatherHero m_instance;

	/// <summary>
	/// The gather data (its againInfo is this window).
	/// </summary>
	public HxGatherHeroControl Control;

	/// <summary>
	/// GatherHeroOut's marks: 1 Init, 2 Show, 3 Hide, 4 BuySuccess, 5 GatherSuccess, 6 StrengthSuccess,
	/// 7 GatherHeroDetailInfo, 8 StarUp (0 plays the star-up effect).
	/// </summary>
	static readonly string[] Marks = new string[] { null, "Init", "Show", "Hide", "BuySuccess", "GatherSuccess", "StrengthSuccess", "GatherHeroDetailInfo", "StarUp" };

	public static HxGatherHero instance()
	{
		if (HxGatherHero.m_instance == null)
		{
			HxGatherHero.m_instance = new HxGatherHero();
			HxGatherHero.m_instance.Control = HxGatherHeroControl.instance();
			HxGatherHero.m_instance.Control.againInfo = HxGatherHero.m_instance;
		}

		return HxGatherHero.m_instance;
	}

	public virtual void GatherHeroOut(Null<int> mark, object param)
	{
		int m = mark.hasValue ? mark.value : 1;
		if (m < 1 || m >= Marks.Length)
		{
			return;
		}

		string from = ( m == 2 || m == 3 ) ? "HxGatherHeroShowClose" : "GatherHero_info";
		HxMain.root.event_out(HxMain.evt(from, "GatherHero", Marks[m], param));
	}

	/// <summary>
	/// Opens the gather window as its menu button does, on the legend of a hero (the event's
	/// EventParam).
	/// </summary>
	public virtual void OpenJuyi(string heroId)
	{
		HxMain.root.event_in(HxMain.evt("UIMenuGatherHero", "Menu", "Show", heroId));
	}
}
