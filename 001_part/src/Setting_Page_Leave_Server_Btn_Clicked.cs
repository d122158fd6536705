using UnityEngine;
using System;
using Boo.Lang.Runtime;
using haxe.lang;

/// <summary>
/// A role slot of the server-list page: its role's head, or the add button of an empty slot. A
/// press leaves for the slot's area: as its role into the game (through the login scene, which
/// hands on to the main scene), or, for an empty slot, to role creation.
/// </summary>
[Serializable]
public class Setting_Page_Leave_Server_Btn_Clicked : MonoBehaviour
{
	private DynamicObject ServerInfo;

	private DynamicObject RoleInfo;

	/// <summary>
	/// The area the slot belongs to, and its role (null for an empty slot).
	/// </summary>
	public virtual void set_server_info( DynamicObject _server , DynamicObject _role ) {
		ServerInfo = _server;
		RoleInfo = _role;
	}

	public virtual void on_release() {
		if (ServerInfo != null) {
			setting_page_leave_server_opt();
		}
	}

	/// <summary>
	/// Host must be "name:port".
	/// </summary>
	public virtual void setting_page_leave_server_opt() {
		SHUserInfo.PHP_LINK = RuntimeServices.op_Addition( Reflect.field( ServerInfo , "Url" ) , "?v=" );
		SHUserInfo.NowPlatformServerId = (string)RuntimeServices.Coerce( Reflect.field( ServerInfo , "Id" ) , typeof(string) );
		string[] host = ((string)RuntimeServices.Coerce( Reflect.field( ServerInfo , "Host" ) , typeof(string) )).Split( new string[] { ":" } , StringSplitOptions.RemoveEmptyEntries );
		SHUserInfo.SERVER_LINK = Get_Server_IP.get_ip_by_string( host[0] );
		SHUserInfo.SERVER_PORT = int.Parse( host[1] );
		DynamicObject next = new DynamicObject();
		if (RoleInfo != null) {
			SHUserInfo.UserName = (string)RuntimeServices.Coerce( Reflect.field( RoleInfo , "NickName" ) , typeof(string) );
			SHUserInfo.UserId = RuntimeServices.UnboxInt32( Reflect.field( RoleInfo , "UserId" ) );
			SHUserInfo.NowPlatform = (string)RuntimeServices.Coerce( Reflect.field( RoleInfo , "Pf" ) , typeof(string) );
			SHUserInfo.NowPlatformAccountId = (string)RuntimeServices.Coerce( Reflect.field( RoleInfo , "OpenId" ) , typeof(string) );
			SHUserInfo.JumpChangeRole = true;
			Reflect.setField( next , "NextScene" , Game_Scence_Info.LoadingScenceNum );
		} else {
			Reflect.setField( next , "NextScene" , Game_Scence_Info.CreateRoleOpenScenceNum );
		}
		ClickLayer.NowClickLayer = 0;
		Reflect.setField( next , "IfDisconnect" , true );
		NotificationCenter.DefaultCenter().PostNotification( this , "load_scence_from_main_scence" , next );
	}
}
