using UnityEngine;
using System;

/// <summary>
/// The scenes of the build by number: the logo, login and server choice, role creation, the main scene.
/// </summary>
[Serializable]
public class Game_Scence_Info
{
	public static int LoadingScenceNum = 1;

	public static int CreateRoleOpenScenceNum = 2;

	public static int MainScenceNum = 3;

	public static bool is_in_main_scence()
	{
		return Application.loadedLevel == MainScenceNum;
	}
}
