// The main scene, as the host creates it: the objects its scene scripts look up (the menu, the top bar and the new-feature panel are windows the logic opens).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The hub (CoreMain, DataOut) with the logic's joins (game link, router, window manager) and the
	/// scene scripts they feed; the menu holder (Game), the scene's own menu buttons and the loading overlay.
	/// </summary>
	static void MainScene()
	{
		AddCamera();
		// The settings' sound slider looks its camera up by this name.
		Add("MainCamera", null, "Camera");
		Add("CoreMain", null, "CoreMain", "DataOut", "Main_Php_Link", "Main_Event_Out_Router", "Main_Window_Manager", "Main_Scence_On_Init_Msg_Come", "Left_Info_Box");
		Add("Game", null, "Game_Accept");
		// The scene's own menu buttons (Menu_Menu_Frame_SH) for the windows the running menu has no button for.
		foreach (string window in new[] { "GameLevelsReward", "SelectWarCamp" })
		{
			GameObject button = Add(window + "_Btn", null, "BoxCollider", "Menu_Menu_Frame_SH");
			button.layer = 8;
			button.GetComponent<Menu_Menu_Frame_SH>().StringName = window;
		}
		Loading();
	}
}
