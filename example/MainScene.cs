// The main scene, as the host creates it: the objects its scene scripts look up (the menu and the top bar are windows the logic opens).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The hub (CoreMain, DataOut) with the logic's joins (game link, router, window manager) and the
	/// scene scripts they feed; the menu holder (Game), the new-feature panel and the loading overlay.
	/// </summary>
	static void MainScene()
	{
		AddCamera();
		Add("CoreMain", null, "CoreMain", "DataOut", "Main_Php_Link", "Main_Event_Out_Router", "Main_Window_Manager", "Main_Scence_On_Init_Msg_Come", "Left_Info_Box");
		Add("Game", null, "Game_Accept");
		NewFeaturePanel();
		Loading();
	}

	/// <summary>
	/// Three text rows (TextWarp) with their companions, the three backdrops, the slide-in clip, and
	/// the close button three levels under the panel, which it destroys.
	/// </summary>
	static void NewFeaturePanel()
	{
		GameObject panel = Add("Game_New_Function", null, "MainSence_Accept");
		Transform[] rows = new Transform[6];
		for (int i = 0; i < 3; i++)
		{
			rows[i] = Add("Game_New_Text" + i, panel.transform, "TextMesh", "TextWarp").transform;
			rows[3 + i] = Add("Game_New_Icon" + i, panel.transform).transform;
			Add("hz_task_di" + (i + 1), panel.transform);
		}
		GameObject frame = Add("Game_New_Frame", panel.transform, "Animation");
		frame.animation.AddClip(new AnimationClip { name = "Right_Show", length = 0.5f }, "Right_Show");
		GameObject close = Button("Game_New_Close", Add("Game_New_Box", frame.transform).transform, "MainSence_Button_Down_RT");
		Set(panel, "MainSence_Accept", "function_trans", rows);
		Set(panel, "MainSence_Accept", "Game_new_animation", frame.transform);
		Set(close, "MainSence_Button_Down_RT", "Game_new_Funtion", panel.transform);
	}
}
