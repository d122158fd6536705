using UnityEngine;
using System;
using System.Collections;
using System.Net.NetworkInformation;
using haxe.lang;

/// <summary>
/// The sign-in state of the login scene. This build has one platform, the game's own accounts
/// (SELF_INDEX, pf "office"): once the scene is up it tries the saved login, copies a successful
/// sign-in into SHUserInfo and tells the scene, and words the login button for the state. Its
/// notifications name the platform as "self".
/// </summary>
[Serializable]
public class SignInOut_State_Machine : MonoBehaviour
{
	public static int SELF_INDEX = 0;

	/// <summary>
	/// The pf each platform signs in with, by state index.
	/// </summary>
	public static string[] PLATFORM_SDK_PF_STATIC = new string[] { "office" };

	/// <summary>
	/// The login button's label (a TextMesh).
	/// </summary>
	public GameObject LoginBtnText;

	public virtual void Awake() {
		SHUserInfo.NowStateIndex = SELF_INDEX;
		NotificationCenter.DefaultCenter().AddObserver( this , "self_platform_set_params_done" );
		NotificationCenter.DefaultCenter().AddObserver( this , "self_platform_auto_login_done" );
		NotificationCenter.DefaultCenter().AddObserver( this , "login_button_text_change_to" );
	}

	/// <summary>
	/// Waits a frame so the input boxes are set up before the saved login fills them.
	/// </summary>
	public virtual IEnumerator Start() {
		yield return null;
		NotificationCenter.DefaultCenter().PostNotification( this , "self_platform_auto_login_start" );
	}

	/// <summary>
	/// data: {sessionid, pf, openid} of the account that signed in.
	/// </summary>
	public virtual void self_platform_set_params_done( Notification e ) {
		DynamicObject data = (DynamicObject)e.data;
		SHUserInfo.NowStateIndex = SELF_INDEX;
		SHUserInfo.sessionid = Runtime.toString( Reflect.field( data , "sessionid" ) );
		SHUserInfo.NowPlatform = Runtime.toString( Reflect.field( data , "pf" ) );
		SHUserInfo.NowPlatformAccountId = Runtime.toString( Reflect.field( data , "openid" ) );
		NotificationCenter.DefaultCenter().PostNotification( this , "sign_in_sucess_deal" );
	}

	/// <summary>
	/// data: whether the saved login signed in. When it did not, the scene shows the signed-out state
	/// and waits for the player.
	/// </summary>
	public virtual void self_platform_auto_login_done( Notification e ) {
		if (!(bool)e.data) {
			NotificationCenter.DefaultCenter().PostNotification( this , "sign_out_sucess_deal" );
			NotificationCenter.DefaultCenter().PostNotification( this , "login_button_text_change_to" , "self:login_game" );
		}
	}

	/// <summary>
	/// data: "platform:what", e.g. "self:start_game"; only this platform's button is worded.
	/// </summary>
	public virtual void login_button_text_change_to( Notification e ) {
		string[] parts = ((string)e.data).Split( ':' );
		if (parts.Length != 2 || parts[0] != "self" || SHUserInfo.NowStateIndex != SELF_INDEX) {
			return;
		}
		TextMesh text = (TextMesh)LoginBtnText.GetComponent( typeof(TextMesh) );
		if (parts[1] == "start_game") {
			text.text = "开始游戏";
		} else if (parts[1] == "login_game") {
			text.text = "登录游戏";
		}
	}

	/// <summary>
	/// The advertising id exists only on iOS; this build runs elsewhere and sends none.
	/// </summary>
	public static string GetIDFA() {
		return string.Empty;
	}

	/// <summary>
	/// The hardware address of the first working network interface, as hex ("" when none).
	/// </summary>
	public static string GetMacAddress() {
		foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces()) {
			if (nic.OperationalStatus == OperationalStatus.Up && nic.NetworkInterfaceType != NetworkInterfaceType.Loopback) {
				string mac = nic.GetPhysicalAddress().ToString();
				if (mac.Length > 0) {
					return mac;
				}
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// The device the game runs on: its platform and system.
	/// </summary>
	public static string get_device_string() {
		return Application.platform.ToString() + "|" + Environment.OSVersion.VersionString;
	}
}
