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
	/// Opens it as its menu button does.
	/// </summary>
	public virtual void MenuOpen()
	{
		HxMain.root.event_in(HxMain.evt("UIMenuTattoo", "Menu", "Show", null));
	}
}
