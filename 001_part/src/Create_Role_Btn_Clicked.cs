using UnityEngine;
using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.lang;

/// <summary>
/// The role scene's "enter the game" button: creates a role of the chosen hero (set_sex) with the
/// name in the name box, in the area chosen on the server list, and enters the main scene as it.
/// The request goes to the platform server (MAIN_SERVER_LINK) as Code "1003_101" with ServerData
/// {openid, pf, sessionid, areaId, nickname, sex, sig}; the answer's ServerData.content is the new
/// role as the server list shows it.
/// </summary>
[Serializable]
public class Create_Role_Btn_Clicked : MonoBehaviour
{
	/// <summary>
	/// The name box (Common_Input_KeyBoard).
	/// </summary>
	public GameObject NameInput;

	private int HeroSex = 1;

	private bool IsSending = false;

	public virtual void set_sex( int _sex ) {
		HeroSex = _sex;
	}

	public virtual void on_release() {
		if (IsSending) {
			return;
		}
		string name = ((Common_Input_KeyBoard)NameInput.GetComponent( "Common_Input_KeyBoard" )).InputString;
		if (name == null || name.Trim() == string.Empty) {
			NotificationCenter.DefaultCenter().PostNotification( this , "system_tip_show_text" , "<s:0.042><c:ffff00>角色名不能为空" );
			return;
		}
		StartCoroutine( create_role( name.Trim() ) );
	}

	private IEnumerator create_role( string _name ) {
		IsSending = true;
		show_loading( "Show" );
		string sign_src = WWW.EscapeURL( "areaId=" + SHUserInfo.NowPlatformServerId + "&nickname=" + _name + "&openid=" + SHUserInfo.NowPlatformAccountId + "&pf=" + SHUserInfo.NowPlatform + "&sessionid=" + SHUserInfo.sessionid + "&sex=" + HeroSex + "SIGN_SALT_PLACEHOLDER" );
		DynamicObject data = new DynamicObject();
		Reflect.setField( data , "openid" , SHUserInfo.NowPlatformAccountId );
		Reflect.setField( data , "pf" , SHUserInfo.NowPlatform );
		Reflect.setField( data , "sessionid" , SHUserInfo.sessionid );
		Reflect.setField( data , "areaId" , SHUserInfo.NowPlatformServerId );
		Reflect.setField( data , "nickname" , _name );
		Reflect.setField( data , "sex" , HeroSex );
		Reflect.setField( data , "sig" , md5CS.Md5Sum( sign_src.ToUpper() ) );
		DynamicObject msg = new DynamicObject();
		Reflect.setField( msg , "ServerData" , data );
		Reflect.setField( msg , "Code" , "1003_101" );
		WWW w = new WWW( SHUserInfo.MAIN_SERVER_LINK + WWW.EscapeURL( haxe.Json.stringify( msg ) ) );
		while (!w.isDone && w.error == null) {
			yield return w;
		}
		IsSending = false;
		if (w.error != null) {
			NotificationCenter.DefaultCenter().PostNotification( this , "reconnect_server_show_tip" , null );
			yield break;
		}
		object serverData = Reflect.field( haxe.Json.parse( WWW.UnEscapeURL( w.text ) ) , "ServerData" );
		int code = RuntimeServices.UnboxInt32( Reflect.field( serverData , "code" ) );
		if (code != 0) {
			show_loading( "Hide" );
			DynamicObject error = new DynamicObject();
			Reflect.setField( error , "code" , code );
			Reflect.setField( error , "isReconnect" , false );
			Reflect.setField( error , "php_msg" , Reflect.field( serverData , "content" ) );
			NotificationCenter.DefaultCenter().PostNotification( this , "php_Error_code_handle" , error );
			yield break;
		}
		object role = Reflect.field( serverData , "content" );
		SHUserInfo.UserName = (string)RuntimeServices.Coerce( Reflect.field( role , "nickname" ) , typeof(string) );
		SHUserInfo.UserId = RuntimeServices.UnboxInt32( Reflect.field( role , "user_id" ) );
		Application.LoadLevel( Game_Scence_Info.MainScenceNum );
	}

	private void show_loading( string _state ) {
		DynamicObject data = new DynamicObject();
		Reflect.setField( data , "State" , _state );
		Reflect.setField( data , "Screen" , true );
		NotificationCenter.DefaultCenter().PostNotification( this , "system_show_loading" , data );
	}
}
