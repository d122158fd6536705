using haxe.lang;

/// <summary>
/// The role's wings (the "knight" it wears): the one worn, and whether wings are shown on the role
/// (the player's saved setting, given at login).
/// </summary>
public class HxSobriquet : haxe.lang.HxObject
{
	public static HxSobriquet m_instance;

	/// <summary>
	/// The id of the wings worn (a row of the wing table), null for none.
	/// </summary>
	public string currentKnightId;

	public static bool ShowWing
	{
		get { return HxMain.root != null && !Runtime.eq(HxMain.root.showWing, false); }
	}

	public static HxSobriquet instance()
	{
		if (HxSobriquet.m_instance == null)
		{
			HxSobriquet.m_instance = new HxSobriquet();
		}

		return HxSobriquet.m_instance;
	}

	/// <summary>
	/// The wings' {module, texture}, or null when none is worn.
	/// </summary>
	public virtual object getCurrentSob(string knightId)
	{
		if (string.IsNullOrEmpty(knightId))
		{
			return null;
		}

		return HxDataManager.instance().read("wing", "id", new global::Array<object>(new object[] { knightId })).__get(0);
	}
}
