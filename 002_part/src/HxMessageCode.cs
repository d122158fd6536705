using System;

/// <summary>
/// The game server's message codes ("area_request"); a reply carries the code of its request, and
/// HxMain.php_in hands it to that code's handler.
/// </summary>
public class HxMessageCode : haxe.lang.HxObject
{
	/// <summary>The game link's login (the transport sends it when the main scene opens).</summary>
	public const string USER_LOGIN = "2001_001";
	/// <summary>The role: profile, purse, buffs, timers, tasks.</summary>
	public const string USER_INFO = "2001_002";
	public const string USER_PURSE = "2001_003";

	public const string TOY_INIT = "2002_001";
	public const string TOY_LOTTERY = "2002_002";
	public const string TOY_CLEAN_LOTTERY = "2002_003";
	public const string TOY_CALLHERO_INIT = "2002_004";
	public const string TOY_CALLHERO = "2002_005";
	public const string TOY_ALCHEMY = "2002_006";
	public const string TOY_COMPOSE = "2002_007";
	public const string TOY_SELL_SP = "2002_008";

	public const string U_UPDATE_QUALITY = "2003_001";
	public const string U_UPDATE_STAR = "2003_002";
	public const string INIT_HEROTITLE = "2003_003";
	public const string ACTIVITE_HEROTITLE = "2003_004";

	public const string GET_STAR_REWARD = "2004_001";
	public const string USER_TOLLGATE_DATA = "2004_002";
	public const string U_SAVE_STORY_NODE = "2004_003";
	public const string TOLLGATE_INFO = "2004_004";
	public const string TOLLGATE_PASS = "2004_005";

	public const string HERO_LIST = "2005_001";
	public const string BAG_LIST = "2005_002";
	public const string TASK_LIST = "2005_003";
}
