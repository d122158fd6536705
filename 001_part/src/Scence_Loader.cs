using UnityEngine;
using System;
using Boo.Lang.Runtime;
using haxe.lang;

/// <summary>
/// Loads the scene a page asks for (load_scence_from_main_scence {NextScene, IfDisconnect}); with
/// IfDisconnect the game link is dropped first (dis_connect_server). It lives from the first scene
/// on, so every scene has it.
/// </summary>
[Serializable]
public class Scence_Loader : MonoBehaviour
{
	public virtual void Awake() {
		UnityEngine.Object.DontDestroyOnLoad( gameObject );
		NotificationCenter.DefaultCenter().AddObserver( this , "load_scence_from_main_scence" );
	}

	public virtual void load_scence_from_main_scence( Notification e ) {
		DynamicObject data = (DynamicObject)e.data;
		if (RuntimeServices.ToBool( Reflect.field( data , "IfDisconnect" ) )) {
			NotificationCenter.DefaultCenter().PostNotification( this , "dis_connect_server" );
		}
		Application.LoadLevel( RuntimeServices.UnboxInt32( Reflect.field( data , "NextScene" ) ) );
	}
}
