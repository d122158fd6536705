using System;

/// <summary>
/// The id of the window in front and of the one before it. SetId(Get_WIN_id(), 14) opens window
/// 14; SetId(Get_WIN_id(), Get_WIN_old_id()) goes back.
/// </summary>
public class Und3WindowId
{
	private static int WIN_id = 0;

	private static int WIN_old_id = 0;

	public static int Get_WIN_id() {
		return WIN_id;
	}

	public static int Get_WIN_old_id() {
		return WIN_old_id;
	}

	public static void SetId( int _oldId , int _newId ) {
		WIN_old_id = _oldId;
		WIN_id = _newId;
	}
}
