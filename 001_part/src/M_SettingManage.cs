/*
 * Drives a settings panel with a change-password page and an email/phone binding page. Start
 * registers on_release for each named button in Viewer.HashMap. on_release opens or hides pages by
 * moving their GameObjects and setting ClickLayer.NowClickLayer; for the confirm buttons it first
 * reads the current input components into fields and then starts a coroutine. The two coroutines
 * check those fields, post a signed form to the login server and wait on the WWW request. Then
 * they either hide the pages or pass the server's error code to deal_code, and user messages go
 * out as "system_tip_show_text" notifications through the default NotificationCenter.
 */
using UnityEngine;
using System.Collections;
using System;
using haxe.lang;

[System.Serializable]
public class M_SettingManage : MonoBehaviour
{
	public ViewBase Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Greeting label of whichever page was opened last; it stays set afterwards, so later clicks
	/// on any button rewrite it too.
	/// </summary>
	private TextMesh userName_txt;
	/// <summary>
	/// These three inputs are fetched from the scene when BtnSure3 is clicked, just before
	/// set_passward starts, and the coroutine reads them after that.
	/// </summary>
	private Common_Input_KeyBoard old_passward_txt;
	private Common_Input_KeyBoard new_passward_txt;
	private Common_Input_KeyBoard sure_passward_txt;
	private Common_Input_KeyBoard user_passward_txt;
	/// <summary>
	/// Mail, phone and user password are fetched when BtnSure1 is clicked, just before
	/// bingding_email_phone starts.
	/// </summary>
	private Common_Show_KeyBoard mail_txt;
	private Common_Show_KeyBoard phone_txt;
	
	// Use this for initialization
	public virtual void  Start()
	{
		AddEventListeners();
	}
	
	public virtual void  AddEventListeners()
	{
		// Every button goes to the same handler, and on_release tells them apart by the GameObject
		// carried in the notification.
		Viewer.HashMap["Bingding"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["ChangePassard"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["CloseBt1"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["CloseBtn2"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["MailBg"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["PasswordBg"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BtnSure3"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["CloseBtn3"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["NewPassowBg"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["OldPasswordBg"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["SurePassword"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BtnSure1"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BingdingTipBtn"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["BingdingTipCloseBtn"].Button.AddObserver(this, "on_release");
	}
	
	public virtual void  on_release(Notification e)
	{
		// The checks are separate ifs, not else-if, and each compares e.data by reference with a
		// button's GameObject. Opening a page sets click layer 3 and moves the page to its open
		// position.
		if (e.data == Viewer.HashMap["ChangePassard"].GameObj)
		{
			ClickLayer.NowClickLayer = 3;
			userName_txt = (TextMesh) Viewer.HashMap["FirstText2"].GameObj.GetComponent("TextMesh");
			Viewer.HashMap["ChangePasswordPage"].GameObj.transform.localPosition = new Vector3(0.5998149f, 0.1268706f, 13);
		}
		if (e.data == Viewer.HashMap["Bingding"].GameObj)
		{
			ClickLayer.NowClickLayer = 3;
			userName_txt = (TextMesh) Viewer.HashMap["firstText3"].GameObj.GetComponent("TextMesh");
			Viewer.HashMap["BingdingPage"].GameObj.transform.localPosition = new Vector3(0.5998149f, 0.1268706f, 13);
		}
		if (e.data == Viewer.HashMap["BingdingTipBtn"].GameObj)
		{
			Viewer.HashMap["BingdingTip"].GameObj.transform.localPosition = new Vector3(- 3.041646f, - 2.087349f, 13);
		}
		if (e.data == Viewer.HashMap["BingdingTipCloseBtn"].GameObj)
		{
			Viewer.HashMap["BingdingTip"].GameObj.transform.localPosition = new Vector3(- 1000, - 1000, 13);
		}
		// Closing sets the click layer back to 2 and moves the page down to y = -1000 while
		// keeping its x.
		if (e.data == Viewer.HashMap["CloseBtn2"].GameObj)
		{
			ClickLayer.NowClickLayer = 2;
			Viewer.HashMap["BingdingPage"].GameObj.transform.localPosition = new Vector3(0.5998149f, - 1000, 13);
		}
		
		if (e.data == Viewer.HashMap["CloseBtn3"].GameObj)
		{
			ClickLayer.NowClickLayer = 2;
			Viewer.HashMap["ChangePasswordPage"].GameObj.transform.localPosition = new Vector3(0.5998149f, - 1000, 13);
		}
		
		if (e.data == Viewer.HashMap["BtnSure1"].GameObj)
		{
			// The components are looked up on every confirm click, so the coroutine works on
			// whatever text the inputs hold at that moment.
			phone_txt = (Common_Show_KeyBoard) Viewer.HashMap["PhoneNumBg"].GameObj.GetComponent("Common_Show_KeyBoard");
			mail_txt = (Common_Show_KeyBoard) Viewer.HashMap["MailBg"].GameObj.GetComponent("Common_Show_KeyBoard");
			user_passward_txt = (Common_Input_KeyBoard) Viewer.HashMap["PasswordBg"].GameObj.GetComponent("Common_Input_KeyBoard");
			StartCoroutine(bingding_email_phone());
		}
		if (e.data == Viewer.HashMap["BtnSure3"].GameObj)
		{
			old_passward_txt = (Common_Input_KeyBoard) Viewer.HashMap["OldPasswordBg"].GameObj.GetComponent("Common_Input_KeyBoard");
			new_passward_txt = (Common_Input_KeyBoard) Viewer.HashMap["NewPassowBg"].GameObj.GetComponent("Common_Input_KeyBoard");
			sure_passward_txt = (Common_Input_KeyBoard) Viewer.HashMap["SurePassword"].GameObj.GetComponent("Common_Input_KeyBoard");
			StartCoroutine(set_passward());
		}
		
		// Runs after every click. Once a page has been opened userName_txt stays set, so any later
		// button also refreshes the greeting with the current nick name.
		if (userName_txt != null)
		{
			userName_txt.text = "你好，【" + Bonjour.get_nick_name() + "】";
		}
	}
	
	//修改密码方法
	public virtual IEnumerator  set_passward()
	{
		// The checks run in order, and the first one that fails posts its tip and ends the
		// coroutine before any request is made.
		if (old_passward_txt.InputString == null || old_passward_txt.InputString == "")
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>旧密码不能为空！");
			yield break;
		}
		if (new_passward_txt.InputString == null || new_passward_txt.InputString == "")
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>新密码不能为空！！");
			yield break;
		}
		// Length must be 6 to 12 inclusive, so a 5-character password is rejected and a
		// 12-character one is accepted.
		if (new_passward_txt.InputString.Length < 6 || new_passward_txt.InputString.Length > 12)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>新密码位数不对");
			yield break;
		}
		if (sure_passward_txt.InputString == null || sure_passward_txt.InputString == "")
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>确认密码不能为空！！");
			yield break;
		}
		// Plain string inequality is ordinal, so the same password typed in a different case
		// counts as a mismatch.
		if (new_passward_txt.InputString != sure_passward_txt.InputString)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>输入的两次密码不一致！");
			yield break;
		}
		String URL = SHUserInfo.php_login_charge + "user/modify/";
		WWWForm form = new WWWForm();
		form.AddField("username", Bonjour.get_nick_name());
		form.AddField("oldpassword", old_passward_txt.InputString);
		form.AddField("npassword", new_passward_txt.InputString);
		form.AddField("repassword", sure_passward_txt.InputString);
		// The signature text lists the same fields as the form in alphabetical key order, with a
		// fixed suffix after the user name. The whole string is URL-escaped, upper-cased and
		// MD5-hashed, so changing a field in the form without changing it here (or the reverse)
		// changes the sig.
		string ss = WWW.EscapeURL("npassword=" + new_passward_txt.InputString + "&oldpassword=" + old_passward_txt.InputString + "&repassword=" + sure_passward_txt.InputString + "&username=" + Bonjour.get_nick_name() + "SIGN_SALT_PLACEHOLDER");
		String sig = md5CS.Md5Sum(ss.ToUpper());
		form.AddField("sig", sig);
		WWW www = new WWW(URL, form);
		// Yields until the request finishes or reports an error. An error leads to the reconnect
		// tip instead of parsing.
		while (!www.isDone && www.error == null)
		{
			yield return www;
		}
		if (www.error != null)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "reconnect_server_show_tip", null);
		}
		else
		{
			String _result = WWW.UnEscapeURL(www.text);
			DynamicObject _data = ((DynamicObject) global::haxe.Json.parse(_result));
			// The body is unescaped and parsed as JSON, and the unboxing cast needs "code" to hold
			// an int; 0 means success.
			int _code = (int) Reflect.field(_data, "code");
			if (_code == 0)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>修改密码成功！");
				// On success both the page and this panel move to -1000 on all axes, and the click
				// layer goes back to 2.
				Viewer.HashMap["ChangePasswordPage"].GameObj.transform.localPosition = new Vector3(- 1000, - 1000, - 1000);
				transform.localPosition = new Vector3(- 1000, - 1000, - 1000);
				ClickLayer.NowClickLayer = 2;
			}
			else
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>修改密码失败！");
				// A failure here posts a generic failure tip before forwarding the code and
				// content, which the binding path does not do.
				deal_code(_code, Reflect.field(_data, "content"));
			}
		}
	}
	
	//绑定邮箱，手机号
	public virtual IEnumerator  bingding_email_phone()
	{
		// Only email and password are required; the phone is optional.
		if (mail_txt.InputString == null || mail_txt.InputString == "")
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>邮箱不能为空");
			yield break;
		}
		if (user_passward_txt.InputString == null || user_passward_txt.InputString == "")
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>用户密码不能为空！！");
			yield break;
		}
		String URL = SHUserInfo.php_login_charge + "user/binding/";
		WWWForm form = new WWWForm();
		form.AddField("username", Bonjour.get_nick_name());
		form.AddField("password", user_passward_txt.InputString);
		form.AddField("email", mail_txt.InputString);
		string phone_num_txt = null;
		string ss = null;
		// An empty phone is left out of both the form and the signature. Otherwise it goes into
		// both, between password and username, which keeps the keys alphabetical.
		if (phone_txt.InputString == null || phone_txt.InputString == "")
		{
			ss = WWW.EscapeURL("email=" + mail_txt.InputString + "&password=" + user_passward_txt.InputString + "&username=" + Bonjour.get_nick_name() + "SIGN_SALT_PLACEHOLDER");
		}
		else
		{
			phone_num_txt = phone_txt.InputString;
			form.AddField("phone", phone_num_txt);
			ss = WWW.EscapeURL("email=" + mail_txt.InputString + "&password=" + user_passward_txt.InputString + "&phone=" + phone_num_txt + "&username=" + Bonjour.get_nick_name() + "SIGN_SALT_PLACEHOLDER");
		}
		string sig = md5CS.Md5Sum(ss.ToUpper());
		form.AddField("sig", sig);
		WWW www = new WWW(URL, form);
		while (!www.isDone && www.error == null)
		{
			yield return www;
		}
		if (www.error != null)
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "reconnect_server_show_tip", null);
		}
		else
		{
			String _result = WWW.UnEscapeURL(www.text);
			DynamicObject _data = ((DynamicObject) global::haxe.Json.parse(_result));
			// Same handling as in set_passward: 0 hides the binding page and this panel, and any
			// other code goes straight to deal_code without a tip.
			int _code = (int) Reflect.field(_data, "code");
			if (_code == 0)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>绑定成功!");
				Viewer.HashMap["BingdingPage"].GameObj.transform.localPosition = new Vector3(- 1000, - 1000, - 1000);
				transform.localPosition = new Vector3(- 1000, - 1000, - 1000);
				ClickLayer.NowClickLayer = 2;
			}
			else
			{
				deal_code(_code, Reflect.field(_data, "content"));
			}
		}
	}
	
	/// <summary>
	/// Wraps a non-zero server code and its content into a DynamicObject with isReconnect set to
	/// false, and posts it as "php_Error_code_handle" to the default center.
	/// </summary>
	public virtual void  deal_code(int code, System.Object _content)
	{
		DynamicObject _data = new DynamicObject();
		Reflect.setField(_data, "code", code);
		Reflect.setField(_data, "isReconnect", false);
		Reflect.setField(_data, "php_msg", _content);
		NotificationCenter.DefaultCenter().PostNotification(this, "php_Error_code_handle", _data);
	}
}
