using System;
using System.IO;

/// <summary>
/// The player's saved choice to show or hide the soul-change wings: wing.txt in the data folder,
/// "0" hides them; shown when nothing is saved.
/// </summary>
[Serializable]
public class soulchange_wing_showHide
{
	public static object read_file() {
		string path = Path.Combine( SHUserInfo.DataPath , "wing.txt" );
		if (!File.Exists( path )) {
			return true;
		}
		return File.ReadAllText( path ).Trim() != "0";
	}
}
