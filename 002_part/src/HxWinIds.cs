using System;

/// <summary>
/// Window ids, in the numbering the main menu's buttons use (2 = hero property, 3 = gather hero, ...);
/// the window manager builds each window by its id.
/// </summary>
public class HxWinIds : haxe.lang.HxObject
{
	public const int WIN_Main = 1;
	public const int WIN_PeopleProperty = 2;
	public const int WIN_FireFight = 6;
	public const int WIN_HangUp = 8;
	public const int WIN_OnlineReward = 9;
	public const int WIN_Toy = 30;
	public const int WIN_SenceDialogue = 90;
	public const int WIN_GameMenu = 91;
	public const int WIN_MainSceneTopInfo = 92;
	/// <summary>The main scene's new-feature panel.</summary>
	public const int WIN_NewMenu = 93;
	public const int WIN_GameLevels = 95;
	public const int WIN_MainTask = 96;
}
