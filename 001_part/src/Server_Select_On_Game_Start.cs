using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// The login scene's start: the loading overlay while the login runs, the server-list page once
/// signed in, and, when the scene is loaded again after an area was chosen, the way on to role
/// creation (SHUserInfo.JumpCreateRoleScence) or into the main scene as the chosen role
/// (SHUserInfo.JumpChangeRole).
/// </summary>
[Serializable]
public class Server_Select_On_Game_Start : MonoBehaviour
{
	/// <summary>
	/// The server-list page (view Resources/Server_List_Page).
	/// </summary>
	public GameObject ServerListPagePre;

	public virtual void Start() {
		if (SHUserInfo.JumpCreateRoleScence) {
			SHUserInfo.JumpCreateRoleScence = false;
			Application.LoadLevel( Game_Scence_Info.CreateRoleOpenScenceNum );
		} else if (SHUserInfo.JumpChangeRole) {
			SHUserInfo.JumpChangeRole = false;
			Application.LoadLevel( Game_Scence_Info.MainScenceNum );
		}
	}

	public virtual void show_loading() {
		DynamicObject data = new DynamicObject();
		Reflect.setField( data , "State" , "Show" );
		Reflect.setField( data , "Screen" , true );
		NotificationCenter.DefaultCenter().PostNotification( this , "system_show_loading" , data );
	}

	public virtual void hide_loading() {
		DynamicObject data = new DynamicObject();
		Reflect.setField( data , "State" , "Hide" );
		NotificationCenter.DefaultCenter().PostNotification( this , "system_show_loading" , data );
	}

	/// <summary>
	/// Signed in: opens the server-list page, closing one already open.
	/// </summary>
	public virtual void Game_Start_login() {
		NotificationCenter.DefaultCenter().PostNotification( this , "destroy_server_list_page" );
		GameObject page = (GameObject)UnityEngine.Object.Instantiate( ServerListPagePre );
		page.transform.parent = transform;
	}
}
