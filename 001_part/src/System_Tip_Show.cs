using UnityEngine;
using System;
using Boo.Lang.Runtime;
using haxe.lang;

/// <summary>
/// What the game tells the player, in every scene (it lives from the first scene on): a tip line
/// (system_tip_show_text, markup text, shown for TipShowTime seconds), server error codes
/// (php_Error_code_handle {code, isReconnect, php_msg}: a tip, or the reconnect page when the
/// request must be made again), and the reconnect page (reconnect_server_show_tip,
/// reconnect_server_show_tip_by_text {Title, BtnText}), whose button goes back to the login scene.
/// </summary>
[Serializable]
public class System_Tip_Show : MonoBehaviour
{
	/// <summary>
	/// The tip line (ColorTextMain).
	/// </summary>
	public GameObject TipText;

	public float TipShowTime = 2f;

	/// <summary>
	/// The reconnect page, its title and button label (TextMesh), and its button (GuiButtonWithEvent
	/// on ReconnectClickLayer, the input layer the page holds while open).
	/// </summary>
	public GameObject ReconnectPage;

	public GameObject ReconnectTitle;

	public GameObject ReconnectBtnText;

	public GameObject ReconnectBtn;

	public int ReconnectClickLayer = 99;

	private float TipHideTime = -1f;

	private int OldClickLayer;

	public virtual void Awake() {
		UnityEngine.Object.DontDestroyOnLoad( gameObject );
		ReconnectPage.SetActive( false );
		NotificationCenter.DefaultCenter().AddObserver( this , "system_tip_show_text" );
		NotificationCenter.DefaultCenter().AddObserver( this , "php_Error_code_handle" );
		NotificationCenter.DefaultCenter().AddObserver( this , "reconnect_server_show_tip" );
		NotificationCenter.DefaultCenter().AddObserver( this , "reconnect_server_show_tip_by_text" );
		((GuiButtonWithEvent)ReconnectBtn.GetComponent( typeof(GuiButtonWithEvent) )).AddObserver( this , "on_release" );
	}

	public virtual void Update() {
		if (TipHideTime >= 0 && Time.time >= TipHideTime) {
			TipHideTime = -1f;
			((ColorTextMain)TipText.GetComponent( typeof(ColorTextMain) )).change_text( string.Empty );
		}
	}

	public virtual void system_tip_show_text( Notification e ) {
		((ColorTextMain)TipText.GetComponent( typeof(ColorTextMain) )).change_text( (string)e.data );
		TipHideTime = Time.time + TipShowTime;
	}

	/// <summary>
	/// The codes the servers share: -2 role not found, -3 platform not found, -4 bad parameters,
	/// -5 bad signature; any other code brings its own message (php_msg: the text, or an object
	/// holding it as php_msg).
	/// </summary>
	public virtual void php_Error_code_handle( Notification e ) {
		DynamicObject data = (DynamicObject)e.data;
		int code = RuntimeServices.UnboxInt32( Reflect.field( data , "code" ) );
		object msg = Reflect.field( data , "php_msg" );
		if (msg is DynamicObject) {
			msg = Reflect.field( msg , "php_msg" );
		}
		string text;
		if (code == -2) {
			text = "角色未找到";
		} else if (code == -3) {
			text = "应用平台未找到";
		} else if (code == -4) {
			text = "参数错误";
		} else if (code == -5) {
			text = "签名不正确";
		} else if (msg is string && (string)msg != string.Empty) {
			text = (string)msg;
		} else {
			text = "未知错误";
		}
		if (RuntimeServices.ToBool( Reflect.field( data , "isReconnect" ) )) {
			show_reconnect( text , "确定" );
		} else {
			NotificationCenter.DefaultCenter().PostNotification( this , "system_tip_show_text" , "<s:0.042><c:ffff00>" + text );
		}
	}

	public virtual void reconnect_server_show_tip( Notification e ) {
		show_reconnect( "您的网络出现异常,请重新进入游戏!" , "确定" );
	}

	public virtual void reconnect_server_show_tip_by_text( Notification e ) {
		DynamicObject data = (DynamicObject)e.data;
		show_reconnect( Runtime.toString( Reflect.field( data , "Title" ) ) , Runtime.toString( Reflect.field( data , "BtnText" ) ) );
	}

	private void show_reconnect( string _title , string _btn_text ) {
		((TextMesh)ReconnectTitle.GetComponent( typeof(TextMesh) )).text = _title;
		((TextMesh)ReconnectBtnText.GetComponent( typeof(TextMesh) )).text = _btn_text;
		if (!ReconnectPage.activeSelf) {
			OldClickLayer = ClickLayer.NowClickLayer;
			ReconnectPage.SetActive( true );
		}
		ClickLayer.NowClickLayer = ReconnectClickLayer;
	}

	/// <summary>
	/// The reconnect page's button: the game is entered again from the login scene.
	/// </summary>
	public virtual void on_release( Notification e ) {
		ReconnectPage.SetActive( false );
		ClickLayer.NowClickLayer = OldClickLayer;
		Application.LoadLevel( Game_Scence_Info.LoadingScenceNum );
	}
}
