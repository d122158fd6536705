using UnityEngine;
using System;

/// <summary>
/// The requests the game sends to the platform server (MAIN_SERVER_LINK) from inside the game.
/// </summary>
[Serializable]
public class GameStart
{
	/// <summary>
	/// The account centre's request: the server list with the account's roles, signed like the
	/// login scene's (Server_Select_Sign_In_Success), escaped to follow MAIN_SERVER_LINK.
	/// </summary>
	public static string M1003_Model_Set( string _openid ) {
		string sign_src = WWW.EscapeURL( "idfa=" + SignInOut_State_Machine.GetIDFA() + "&mac=" + SignInOut_State_Machine.GetMacAddress() + "&openid=" + _openid + "&pf=" + SHUserInfo.NowPlatform + "&sessionid=" + SHUserInfo.sessionid + "SIGN_SALT_PLACEHOLDER" );
		string sign = md5CS.Md5Sum( sign_src.ToUpper() );
		return WWW.EscapeURL( "{\"ServerData\":{" + "\"openid\":\"" + _openid + "\"," + "\"idfa\":\"" + SignInOut_State_Machine.GetIDFA() + "\"," + "\"pf\":\"" + SHUserInfo.NowPlatform + "\"," + "\"mac\":\"" + SignInOut_State_Machine.GetMacAddress() + "\"," + "\"sig\":\"" + sign + "\"," + "\"sessionid\":\"" + SHUserInfo.sessionid + "\"" + "},\"Code\":\"" + SHUserInfo.ServerListCode + "\"}" );
	}
}
