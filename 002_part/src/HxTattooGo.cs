/// <summary>
/// Sends the player to the tattoo window.
/// </summary>
public class HxTattooGo : haxe.lang.HxObject
{
	public static HxTattooGo m_instance;

	public static HxTattooGo instance()
	{
		if (HxTattooGo.m_instance == null)
		{
			HxTattooGo.m_instance = new HxTattooGo();
		}

		return HxTattooGo.m_instance;
	}

	/// <summary>
	/// Opens the rune bag, where the heroes wear their runes.
	/// </summary>
	public virtual void MenuOpen()
	{
		HxTattoo.instance().BagOpen(null);
	}
}
