/*
 * Handles the account sign-in button and a platform auto-login request by checking the name and
 * password boxes and posting a signed login form to the server. The button path (on_release) and
 * the auto-login notification handler each first call null_check to fetch the input boxes and the
 * GUI and Login components. Each then hands off to the login_to_server coroutine, tagged "click"
 * or "auto". The tag decides how results are reported: auto attempts answer only through the
 * self_platform_auto_login_done notification with true or false, while click attempts drive the
 * loading indicator, error tips and the start of the game. On success the login id and session
 * parameters are published before either path finishes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using haxe.lang;
using Boo.Lang.Runtime;

[Serializable]
public class Login_sign_Btn_Down_RT : UnityEngine.MonoBehaviour 
{
    /// <summary>
    /// Parent whose children sign_in_box1 and sign_in_box2 hold the name and password input boxes;
    /// it must be assigned before null_check runs.
    /// </summary>
    public UnityEngine.Transform sign_trans;
    private Common_Input_KeyBoard sign_in_name;
    private Common_Input_KeyBoard sign_in_screct;
    private Server_Select_On_Game_Start GameStart_p;
    private Login_Accept Login_Accept_p;
    
	public Login_sign_Btn_Down_RT()
	{
	}
    
    public virtual void Awake() 
    {
        // Subscribes to the auto-login request that self_platform_auto_login_start below handles.
        NotificationCenter.DefaultCenter().AddObserver(this, "self_platform_auto_login_start");
    }
    
    /// <summary>
    /// Looks all four references up again on every call instead of caching them, so it must run
    /// before any of them is used; the lookups assume sign_in_box1, sign_in_box2, a GUI object and
    /// a Login object all exist.
    /// </summary>
    public virtual void null_check() 
    {
        sign_in_name = (Common_Input_KeyBoard)(((UnityEngine.Component)sign_trans.FindChild("sign_in_box1")).GetComponent("Common_Input_KeyBoard"));
        sign_in_screct = (Common_Input_KeyBoard)(((UnityEngine.Component)sign_trans.FindChild("sign_in_box2")).GetComponent("Common_Input_KeyBoard"));
        GameStart_p = (Server_Select_On_Game_Start)(UnityEngine.GameObject.Find("GUI").GetComponent("Server_Select_On_Game_Start"));
        Login_Accept_p = (Login_Accept)(UnityEngine.GameObject.Find("Login").GetComponent("Login_Accept"));
    }
    
    public virtual void self_platform_auto_login_start(Notification e) 
    {
        Login_sign_Btn_Down_RT _gthis = this;
        null_check();
        // login_start is called before the fields are checked, so it runs even when the attempt
        // then fails at once for an empty field.
        Login_Accept_p.login_start();
        // A null or empty name or password fails the auto-login locally, with no request sent.
        if (sign_in_name.InputString == null || sign_in_name.InputString == string.Empty) {
            _gthis.auto_login_fail();
        } else if (sign_in_screct.InputString == null || sign_in_screct.InputString == string.Empty) {
            _gthis.auto_login_fail();
        } else {
            StartCoroutine_Auto(login_to_server("auto"));
        }
    }
    
    private void auto_login_fail() 
    {
        // Auto attempts report only through this notification, with false for failure and true for
        // success.
        NotificationCenter.DefaultCenter().PostNotification(this, "self_platform_auto_login_done", false);
    }
    
    private void auto_login_success() 
    {
        NotificationCenter.DefaultCenter().PostNotification(this, "self_platform_auto_login_done", true);
    }
    
    public virtual void on_release() 
    {
        null_check();
        // The loading indicator is shown first and hidden again on each empty-field rejection
        // below.
        GameStart_p.show_loading();
        if (sign_in_name.InputString == null || sign_in_name.InputString == string.Empty) {
            NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>用户名不能为空");
            GameStart_p.hide_loading();
        } else if (sign_in_screct.InputString == null || sign_in_screct.InputString == string.Empty) {
            NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>密码不能为空");
            GameStart_p.hide_loading();
        } else {
            StartCoroutine_Auto(login_to_server("click"));
        }
    }
    
    /// <summary>
    /// Coroutine that sends the login form; _login_type "auto" or "click" selects how each outcome
    /// is reported.
    /// </summary>
    public virtual IEnumerator login_to_server(string _login_type) 
    {
        string URL = ((string)(RuntimeServices.op_Addition(SHUserInfo.php_login_charge, "user/login/")));
        UnityEngine.WWWForm form = new UnityEngine.WWWForm();
        form.AddField("username", sign_in_name.InputString);
        form.AddField("referer", SignInOut_State_Machine.get_device_string());
        form.AddField("password", sign_in_screct.InputString);
        form.AddField("pf", SignInOut_State_Machine.PLATFORM_SDK_PF_STATIC[SignInOut_State_Machine.SELF_INDEX]);
        form.AddField("mac", SignInOut_State_Machine.GetMacAddress());
        form.AddField("idfa", SignInOut_State_Machine.GetIDFA());
        form.AddField("version", SHUserInfo.GameVersion);
        // Signature input: the fields joined as key=value pairs in alphabetical key order (idfa,
        // mac, password, pf, referer, username, version), a fixed suffix appended with no
        // separator, then URL-escaped; e.g.
        // idfa=I&mac=M&password=P&pf=F&referer=R&username=U&version=V followed by the suffix. The
        // digest covers this order, not the form field order above.
        string ss = ((string)(UnityEngine.WWW.EscapeURL(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition(((string)(RuntimeServices.op_Addition("idfa=", SignInOut_State_Machine.GetIDFA()))), "&mac="))), SignInOut_State_Machine.GetMacAddress()))), "&password="))), sign_in_screct.InputString))), "&pf="))), SignInOut_State_Machine.PLATFORM_SDK_PF_STATIC[SignInOut_State_Machine.SELF_INDEX]))), "&referer="))), SignInOut_State_Machine.get_device_string()))), "&username="))), sign_in_name.InputString))), "&version="))), SHUserInfo.GameVersion))), "SIGN_SALT_PLACEHOLDER"))))));
        // The escaped string is upper-cased before hashing, and the MD5 digest is sent as the sig
        // field.
        string sig = md5CS.Md5Sum(ss.ToUpper());
        form.AddField("sig", sig);
        UnityEngine.WWW w = new UnityEngine.WWW(URL, form);
        // Yields until the request finishes or reports an error.
        while(!w.isDone && w.error == null)
        {
            yield return w;
        }
        if (w.error != null) {
            if (_login_type == "auto") {
                auto_login_fail();
                yield break;
            }
            // A click attempt that hits a transport error shows the reconnect tip instead of a
            // login error.
            NotificationCenter.DefaultCenter().PostNotification(this, "reconnect_server_show_tip", null);
            yield break;
        }
        // The response body is URL-unescaped before JSON parsing; code 0 means success, and any
        // other code is treated as an error whose message is in content.
        string Result = ((string)(UnityEngine.WWW.UnEscapeURL(w.text)));
        object parsed = haxe.Json.parse(Result);
        if (!(parsed is DynamicObject)) {
            parsed = RuntimeServices.Coerce(parsed, typeof(DynamicObject));
        }
        DynamicObject _v = ((DynamicObject)(parsed));
        int code = RuntimeServices.UnboxInt32(((object)(Reflect.field(_v, "code"))));
        if (code != 0) {
            if (_login_type == "auto") {
                auto_login_fail();
                yield break;
            }
            // Click failures pass the code and server message to the shared error handler, marked
            // as not a reconnect, then hide loading and reset the button label to login.
            DynamicObject _php_Error_data = new DynamicObject();
            Reflect.setField(_php_Error_data, "code", code);
            Reflect.setField(_php_Error_data, "isReconnect", false);
            Reflect.setField(_php_Error_data, "php_msg", ((object)(Reflect.field(_v, "content"))));
            NotificationCenter.DefaultCenter().PostNotification(this, "php_Error_code_handle", _php_Error_data);
            GameStart_p.hide_loading();
            NotificationCenter.DefaultCenter().PostNotification(this, "login_button_text_change_to", "self:login_game");
        } else {
            object contentField = Reflect.field(_v, "content");
            if (!(contentField is DynamicObject)) {
                contentField = RuntimeServices.Coerce(contentField, typeof(DynamicObject));
            }
            DynamicObject content = ((DynamicObject)(contentField));
            // The numeric id from content.id is stored in SHUserInfo.Game_Login_id.
            SHUserInfo.Game_Login_id = RuntimeServices.UnboxInt32(((object)(Reflect.field(content, "id"))));
            // Saves the entered name and password to people.txt through Login_Accept, only after
            // the server accepted them.
            Login_Accept_p.writeFile_option("people.txt", sign_in_name.InputString, sign_in_screct.InputString);
            SHUserInfo.DeviceLogin = false;
            NotificationCenter.DefaultCenter().PostNotification(this, "login_button_text_change_to", "self:start_game");
            // sessionid, pf and openid from the response are republished here, before the auto
            // branch returns, so both auto and click logins publish them.
            DynamicObject _d = new DynamicObject();
            Reflect.setField(_d, "sessionid", ((object)(Reflect.field(content, "sessionid"))));
            Reflect.setField(_d, "pf", ((object)(Reflect.field(content, "pf"))));
            Reflect.setField(_d, "openid", ((object)(Reflect.field(content, "openid"))));
            NotificationCenter.DefaultCenter().PostNotification(this, "self_platform_set_params_done", _d);
            if (_login_type == "auto") {
                auto_login_success();
                yield break;
            }
            // Only click logins continue straight into the game start.
            GameStart_p.Game_Start_login();
        }
    }
    
    public virtual void Main() 
    {
    }
}
