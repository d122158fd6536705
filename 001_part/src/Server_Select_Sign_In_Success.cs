/*
 * Updates the account and server labels on the server-select screen when sign-in or sign-out
 * notifications arrive. On sign-in it shows the nick name and requests the same signed area list
 * that the server list page uses. It then shows the area matching the last login, otherwise the
 * first area, or a fixed text when the list is empty. On sign-out both labels revert to prompt
 * texts. Request and server-code errors are reported through notifications, and a loading-overlay
 * Hide is posted after each request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;


[System.Serializable]
public class Server_Select_Sign_In_Success : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform StartGameBtn_T;
	public UnityEngine.Transform NowUserAccount_T;
	public UnityEngine.Transform NowUserServer_T;
	/// <summary>
	/// NowUserAccount and NowUserServer must each carry a TextMesh, since every label write goes
	/// through GetComponent on them.
	/// </summary>
	public UnityEngine.GameObject NowUserAccount;
	public UnityEngine.GameObject NowUserServer;
	
	virtual public void Awake ()
	{
        // Each notification name matches a private handler method below.
        NotificationCenter.DefaultCenter().AddObserver(this,"sign_in_sucess_deal");
        NotificationCenter.DefaultCenter().AddObserver(this,"sign_out_sucess_deal");
	}
    
	/// <summary>
	/// Shows the account first, then starts the asynchronous area fetch that fills the server label
	/// later.
	/// </summary>
	private void sign_in_sucess_deal (Notification e)
	{
        Server_Select_Sign_In_Success _self = this;
        _self.set_now_account();
        _self.get_server_list();
	}
    
	/// <summary>
	/// Resets both labels to their prompt texts without making any request.
	/// </summary>
	private void sign_out_sucess_deal (Notification e)
	{
		((TextMesh)NowUserAccount.GetComponent(typeof(TextMesh)) as TextMesh).text = "点击登录";
		((TextMesh)NowUserServer.GetComponent(typeof(TextMesh)) as TextMesh).text = "点击选服";
	}
    
	private void set_now_account ()
	{
        // The label is "ID:" followed by the nick name returned by Bonjour.
        string id_show_name = "ID:" + Bonjour.get_nick_name();
        ((TextMesh)NowUserAccount.GetComponent(typeof(TextMesh)) as TextMesh).text = id_show_name;
	}
    
	private void set_now_server (string server_name)
	{
        ((TextMesh)NowUserServer.GetComponent(typeof(TextMesh)) as TextMesh).text = server_name;
	}
    
	private void get_server_list ()
	{
        Server_Select_Sign_In_Success _self = this;
        StartCoroutine(_self.get_server_list_opt(_self.form_server_list_link()));
	}
    
	private System.Collections.IEnumerator get_server_list_opt (System.String _link)
	{
        WWW _w = new UnityEngine.WWW(_link);
        // Waits on the request until it is done or reports an error.
        while (!_w.isDone && _w.error == null)
        {
            yield return _w;
        }
        // On a transport error the labels keep their current text, and only the tip and the
        // reconnect dialog appear.
        if (_w.error != null)
        {
            NotificationCenter.DefaultCenter().PostNotification(this,"system_tip_show_text","<s:0.042><c:ffff00>获取服务器数据错误!");
            DynamicObject _send_data1 = new DynamicObject();
            Reflect.setField(_send_data1,"Title","您的网络出现异常,请重新进入游戏!");
            Reflect.setField(_send_data1,"BtnText","确定");
            NotificationCenter.DefaultCenter().PostNotification(this,"reconnect_server_show_tip_by_text",_send_data1);
        }
        else
        {
            string _result = _w.text;
            on_php_return(_result);
        }
        // Only a Hide is posted here, so the overlay must have been shown elsewhere for this to
        // have visible effect.
        DynamicObject _data = new DynamicObject();
        Reflect.setField(_data,"State","Hide");
        NotificationCenter.DefaultCenter().PostNotification(this,"system_show_loading",_data);
	}
    
	private System.String form_server_list_link ()
	{
	    // Uses the same signature scheme as the server list page: fixed field order, escaped,
	    // upper-cased, then MD5.
	    string sign_src = UnityEngine.WWW.EscapeURL("idfa=" + SignInOut_State_Machine.GetIDFA() + "&mac=" + SignInOut_State_Machine.GetMacAddress() + "&openid=" + SHUserInfo.NowPlatformAccountId + "&pf=" + SHUserInfo.NowPlatform + "&sessionid=" + SHUserInfo.sessionid + "SIGN_SALT_PLACEHOLDER");
	    string sign = md5CS.Md5Sum(sign_src.ToUpper());
	    return SHUserInfo.MAIN_SERVER_LINK + UnityEngine.WWW.EscapeURL("{\"ServerData\":{" + "\"openid\":\"" + SHUserInfo.NowPlatformAccountId + "\"," + "\"idfa\":\"" + SignInOut_State_Machine.GetIDFA() + "\"," + "\"pf\":\"" + SHUserInfo.NowPlatform + "\"," + "\"mac\":\"" + SignInOut_State_Machine.GetMacAddress() + "\"," + "\"sig\":\"" + sign + "\"," + "\"sessionid\":\"" + SHUserInfo.sessionid + "\"" + "},\"Code\":\"" + SHUserInfo.ServerListCode + "\"}");
	}
    
	private void on_php_return (System.String _result)
	{
        Server_Select_Sign_In_Success _lv_self = this;
        DynamicObject _return_data = as_dynamic(haxe.Json.parse(_result));
        DynamicObject _serverData = as_dynamic(Reflect.field(_return_data,"ServerData"));
        int code = RuntimeServices.UnboxInt32(Reflect.field(_serverData,"code"));
        if (code == 0)
        {
            DynamicObject _info = as_dynamic(Reflect.field(_serverData,"content"));
            DynamicObject lastlogin = as_dynamic(Reflect.field(_info,"lastlogin"));
            object server_list = Reflect.field(_info,"areas");
            int server_size = HxArray.getLength(as_array(server_list));
            // With a last login, the loop writes each area's name in turn and stops at the area
            // whose id equals lastlogin's areaId. If none matches, the label ends on the last
            // area's name, and an empty list leaves it unchanged.
            if (!RuntimeServices.EqualityOperator(lastlogin, null))
            {
                for (var i = 0; i < server_size; i++)
                {
                    DynamicObject now_info = as_dynamic(HxArray.getChildByIndex(as_array(server_list), i));
                    Server_Select_Sign_In_Success _self = this;
                    _self.set_now_server(as_string(Reflect.field(now_info,"name")));
                    if (RuntimeServices.EqualityOperator(Reflect.field(now_info,"id"), Reflect.field(lastlogin,"areaId")))
                    {
                        Server_Select_Sign_In_Success _self1 = this;
                        _self1.set_now_server(as_string(Reflect.field(now_info,"name")));
                        break;
                    }
                }
            }
            else
            {
                // Without a last login the first area is shown; with no areas the label gets the
                // fixed text.
                if (server_size > 0)
                {
                    DynamicObject now_info = as_dynamic(HxArray.getChildByIndex(as_array(server_list), 0));
                    Server_Select_Sign_In_Success _self = this;
                    _self.set_now_server(as_string(Reflect.field(now_info,"name")));
                }
                else
                {
                    _lv_self.set_now_server("无");
                }
            }
        }
        else
        {
            // Non-zero codes go to php_Error_code_handle with isReconnect true and the server's
            // content as php_msg.
            DynamicObject _send_data = new DynamicObject();
            Reflect.setField(_send_data,"code",code);
            Reflect.setField(_send_data,"isReconnect",true);
            Reflect.setField(_send_data,"php_msg",Reflect.field(_serverData,"content"));
            NotificationCenter.DefaultCenter().PostNotification(this,"php_Error_code_handle",_send_data);
        }
	}
	virtual public void Main ()
	{
	}

	/// <summary>
	/// Returns the value as a DynamicObject, converting it through RuntimeServices.Coerce when
	/// needed.
	/// </summary>
	private static DynamicObject as_dynamic (object _value)
	{
        if (!(_value is DynamicObject))
        {
            _value = RuntimeServices.Coerce(_value, typeof(DynamicObject));
        }
        return (DynamicObject)_value;
	}

	/// <summary>
	/// Same pattern for the areas array read by HxArray.
	/// </summary>
	private static Array as_array (object _value)
	{
        if (!(_value is Array))
        {
            _value = RuntimeServices.Coerce(_value, typeof(Array));
        }
        return (Array)_value;
	}

	/// <summary>
	/// Same pattern for the area names written into the label.
	/// </summary>
	private static string as_string (object _value)
	{
        if (!(_value is string))
        {
            _value = RuntimeServices.Coerce(_value, typeof(string));
        }
        return (string)_value;
	}
	
}
