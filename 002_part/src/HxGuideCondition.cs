/// <summary>
/// The guide's trigger codes. A game event reaches HxNewGuide.listenerGuide as (param1, param2): param1
/// is one of the int codes, param2 a value (a panel code, a gate or task id, or one of the PARAMS_
/// strings). The guide config's trigger, next and back conditions are written with the same codes.
/// </summary>
public class HxGuideCondition : haxe.lang.HxObject
{
	/// <summary>A quest changed state (param2: the quest or guide task id).</summary>
	public static int ACT_QUEST_TO_FINISH_STATUS = 1;

	/// <summary>A custom step signal (param2: PARAMS_NEXT/BACK or a named moment such as "openGrowthPanel").</summary>
	public static int PARAMS_CUSTOM = 2;

	/// <summary>A window or effect opened (param2: what opened).</summary>
	public static int PARAMS_OPEN_PANEL = 3;

	/// <summary>A window closed (param2: the current point or PARAMS_BACK).</summary>
	public static int PARAMS_CLOSE_PANEL = 4;

	public static int ACT_CLICK_OPEN_MENU = 5;

	public static int ACT_PANEL_USER = 6;

	public static int ACT_PANEL_WORLD_MAP = 7;

	public static int ACT_PANEL_MAP_LEVEL = 8;

	public static int ACT_PANEL_UPDATE_STAR = 9;

	/// <summary>The line-up changed (param2: the slot).</summary>
	public static int ACT_HERO_LINEUP = 23;

	public static string PARAMS_NEXT = "next";

	public static string PARAMS_BACK = "back";

	public static string PARAMS_CLOSE = "close";
}
