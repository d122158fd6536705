using UnityEngine;
using System;
using System.IO;

/// <summary>
/// The session: the links to the game's servers, who is signed in on which platform, the area and
/// role chosen, and the hand-offs between the login, role and main scenes. The links and the data
/// folder are settings: key=value lines of Resources/settings.txt. The environment variable
/// GAME_SERVER, when set, replaces the server part (scheme, host, port) of each link, and GAME_DATA
/// the data folder.
/// </summary>
[Serializable]
public class SHUserInfo
{
	public static string GameVersion = "1.0.0";

	/// <summary>
	/// The Code of the server-list request (MAIN_SERVER_LINK); role creation is "1003_101".
	/// </summary>
	public static string ServerListCode = "1003_100";

	/// <summary>
	/// The account server, ending in "/": "user/login/", "user/modify/", "user/binding/" follow it.
	/// </summary>
	public static string php_login_charge {
		get { return link( "php_login_charge" ); }
	}

	/// <summary>
	/// The platform server, ending in its query prefix: the escaped request follows it.
	/// </summary>
	public static string MAIN_SERVER_LINK {
		get { return link( "MAIN_SERVER_LINK" ); }
	}

	/// <summary>
	/// Where the game keeps its files (the saved login, the wing setting).
	/// </summary>
	public static string DataPath {
		get {
			string path = Environment.GetEnvironmentVariable( "GAME_DATA" );
			if (string.IsNullOrEmpty( path )) {
				path = setting( "DataPath" );
			}
			return string.IsNullOrEmpty( path ) ? Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.LocalApplicationData ) , "SHGame" ) : path;
		}
	}

	/// <summary>
	/// The chosen area's game link (its url + "?v="), and its host and port.
	/// </summary>
	public static string PHP_LINK = string.Empty;
	public static string SERVER_LINK = string.Empty;
	public static int SERVER_PORT = 0;

	/// <summary>
	/// The sign-in: its session, platform (pf) and account on the platform (openid).
	/// </summary>
	public static string sessionid = string.Empty;
	public static string NowPlatform = string.Empty;
	public static string NowPlatformAccountId = string.Empty;
	public static int NowStateIndex = -1;
	public static int Game_Login_id = 0;
	public static bool DeviceLogin = false;

	/// <summary>
	/// The area chosen, and the one the account last entered.
	/// </summary>
	public static string NowPlatformServerId = string.Empty;
	public static string GameLastServerId = string.Empty;

	/// <summary>
	/// The role chosen.
	/// </summary>
	public static string UserName = string.Empty;
	public static int UserId = 0;

	/// <summary>
	/// Set before the login scene is loaded again: go on to the role scene, or into the main scene.
	/// </summary>
	public static bool JumpCreateRoleScence = false;
	public static bool JumpChangeRole = false;

	public static bool IsOnlyChat = false;
	public static float NowBgMusicVolumn = 1f;

	private static string link( string _key ) {
		string value = setting( _key );
		string server = Environment.GetEnvironmentVariable( "GAME_SERVER" );
		Uri uri;
		if (string.IsNullOrEmpty( server ) || !Uri.TryCreate( value , UriKind.Absolute , out uri )) {
			return value;
		}
		return server.TrimEnd( '/' ) + uri.PathAndQuery;
	}

	/// <summary>
	/// One key of Resources/settings.txt ("" when absent); lines starting with # are comments.
	/// </summary>
	private static string setting( string _key ) {
		TextAsset settings = Resources.Load( "settings" ) as TextAsset;
		if (settings == null) {
			return string.Empty;
		}
		foreach (string line in settings.text.Split( '\n' )) {
			int eq = line.IndexOf( '=' );
			if (!line.StartsWith( "#" ) && eq > 0 && line.Substring( 0 , eq ).Trim() == _key) {
				return line.Substring( eq + 1 ).Trim();
			}
		}
		return string.Empty;
	}
}
