/*
 * Fetches the list of game areas for the server-selection page and hands it to a settings handler
 * on the same GameObject. Awake sets the click layer and registers for the teardown notification.
 * Start shows the loading overlay and launches a coroutine that requests a signed URL built from
 * device and session identifiers. The reply's JSON is checked for a zero code. Each area and each
 * of its roles then gains capitalised copies of its fields, roles get a head-icon coordinate pair,
 * and the area matching the last login is written into LastLoginServerText. Request errors and
 * non-zero codes are routed through notifications, and the overlay is hidden after the request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;


[System.Serializable]
public class Server_Select_Server_List_Page_Init : MonoBehaviour
{
    /// <summary>
    /// Must carry a TextMesh component, because send_need_data writes the name of the last-login
    /// area into it.
    /// </summary>
    public GameObject LastLoginServerText;
	
    virtual public void Awake ()
	{
        // Sets the static click layer to 2 as soon as the page is created, before Start runs.
        ClickLayer.NowClickLayer = 2;
		// The notification name matches the method destroy_server_list_page below, which removes
		// the page's parent object.
		NotificationCenter.DefaultCenter().AddObserver(this,"destroy_server_list_page");
	}
    
	virtual public void Start ()
	{
        // Shows the loading overlay with State Show and Screen true before the request starts.
        // get_server_list_opt posts the matching Hide once the request ends.
        DynamicObject _data = new DynamicObject();
        Reflect.setField(_data,"State","Show");
        Reflect.setField(_data,"Screen",true);
        NotificationCenter.DefaultCenter().PostNotification(this,"system_show_loading",_data);
	    get_server_list();
	}
    
	virtual public void get_server_list ()
	{
        Server_Select_Server_List_Page_Init _self = this;
        // Builds the URL once, then runs the download as a coroutine so the frame loop keeps
        // running while it waits.
        StartCoroutine(_self.get_server_list_opt(_self.form_server_list_link()));
	}
    
	private System.Collections.IEnumerator get_server_list_opt (System.String _link)
	{
        WWW _w = new UnityEngine.WWW(_link);
        // Yields the WWW object until it is done or reports an error; either condition ends the
        // wait.
        while (!_w.isDone && _w.error == null)
        {
            yield return _w;
        }
        // On a transport error a short tip and a reconnect dialog are shown, and the response body
        // is not parsed.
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
        // Runs after both branches, so the overlay opened in Start is hidden whether the request
        // failed or the reply was handled.
        DynamicObject _data = new DynamicObject();
        Reflect.setField(_data,"State","Hide");
        NotificationCenter.DefaultCenter().PostNotification(this,"system_show_loading",_data);
	}
    
	private System.String form_server_list_link ()
	{
	    // The signature source lists idfa, mac, openid, pf and sessionid in this fixed order with
	    // a constant suffix appended, and the whole string is URL-escaped as one piece.
	    string sign_src = UnityEngine.WWW.EscapeURL("idfa=" + SignInOut_State_Machine.GetIDFA() + "&mac=" + SignInOut_State_Machine.GetMacAddress() + "&openid=" + SHUserInfo.NowPlatformAccountId + "&pf=" + SHUserInfo.NowPlatform + "&sessionid=" + SHUserInfo.sessionid + "SIGN_SALT_PLACEHOLDER");
	    // The escaped source is upper-cased before hashing, so the signature is the MD5 of that
	    // upper-case text rather than of the raw values.
	    string sign = md5CS.Md5Sum(sign_src.ToUpper());
	    // The request is MAIN_SERVER_LINK followed by an escaped JSON object. Its ServerData holds
	    // the same identifiers plus sig, and its Code carries ServerListCode.
	    return SHUserInfo.MAIN_SERVER_LINK + UnityEngine.WWW.EscapeURL("{\"ServerData\":{" + "\"openid\":\"" + SHUserInfo.NowPlatformAccountId + "\"," + "\"idfa\":\"" + SignInOut_State_Machine.GetIDFA() + "\"," + "\"pf\":\"" + SHUserInfo.NowPlatform + "\"," + "\"mac\":\"" + SignInOut_State_Machine.GetMacAddress() + "\"," + "\"sig\":\"" + sign + "\"," + "\"sessionid\":\"" + SHUserInfo.sessionid + "\"" + "},\"Code\":\"" + SHUserInfo.ServerListCode + "\"}");
	}
    
	private void on_php_return (System.String _result)
	{
        Server_Select_Server_List_Page_Init _self = this;
        // Expects a JSON object with a ServerData member, whose numeric code decides which path is
        // taken.
        DynamicObject _return_data = as_dynamic(haxe.Json.parse(_result));
        DynamicObject _serverData = as_dynamic(Reflect.field(_return_data,"ServerData"));
        int code = RuntimeServices.UnboxInt32(Reflect.field(_serverData,"code"));
        // Code 0 means content holds the area data. Any other code forwards code, isReconnect true
        // and the server's content to the php_Error_code_handle listener.
        if (code == 0)
        {
            DynamicObject _info = as_dynamic(Reflect.field(_serverData,"content"));
            _self.send_need_data(_info);
        }
        else
        {
            DynamicObject send_data = new DynamicObject();
            Reflect.setField(send_data,"code",code);
            Reflect.setField(send_data,"isReconnect",true);
            Reflect.setField(send_data,"php_msg",Reflect.field(_serverData,"content"));
            NotificationCenter.DefaultCenter().PostNotification(this,"php_Error_code_handle",send_data);
        }
	}
    
	/// <summary>
	/// Rewrites each area and role in place, then sends the whole areas array in an Init event to
	/// setting_page_on_message_come2.
	/// </summary>
	private void send_need_data (DynamicObject _info)
	{
        DynamicObject rs_event = new DynamicObject();
        DynamicObject event_param = new DynamicObject();
        DynamicObject last_login = as_dynamic(Reflect.field(_info,"lastlogin"));
        object server_info = Reflect.field(_info,"areas");
        int server_size = HxArray.getLength(as_array(server_info));
        // Cleared before the scan, so it stays empty unless some area's id equals lastlogin's
        // areaId.
        SHUserInfo.GameLastServerId = string.Empty;
        for (var i = 0; i < server_size; i++)
        {
            DynamicObject now_info = as_dynamic(HxArray.getChildByIndex(as_array(server_info), i));
            // The capitalised copies are added to the same objects, so the areas array passed on
            // later contains both spellings of each key.
            Reflect.setField(now_info,"Id",Reflect.field(now_info,"id"));
            Reflect.setField(now_info,"Name",Reflect.field(now_info,"name"));
            Reflect.setField(now_info,"Url",Reflect.field(now_info,"url"));
            Reflect.setField(now_info,"Host",Reflect.field(now_info,"host"));
            Reflect.setField(now_info,"Players",Reflect.field(now_info,"players"));
            Reflect.setField(now_info,"State",Reflect.field(now_info,"state"));
            object Role_s = Reflect.field(now_info,"roles");
            int role_size = HxArray.getLength(as_array(Role_s));
            for (int j = 0; j < role_size; j++)
            {
                DynamicObject role_obj = as_dynamic(HxArray.getChildByIndex(as_array(Role_s), j));
                Reflect.setField(role_obj,"Id",Reflect.field(role_obj,"id"));
                Reflect.setField(role_obj,"AreaId",Reflect.field(role_obj,"areaId"));
                Reflect.setField(role_obj,"Pf",Reflect.field(role_obj,"pf"));
                Reflect.setField(role_obj,"OpenId",Reflect.field(role_obj,"openid"));
                Reflect.setField(role_obj,"UserId",Reflect.field(role_obj,"user_id"));
                Reflect.setField(role_obj,"NickName",Reflect.field(role_obj,"nickname"));
                Reflect.setField(role_obj,"JoinTime",Reflect.field(role_obj,"jointime"));
                DynamicObject role_icon_uv = new DynamicObject();
                // Head icon coordinates by sex: 1 gives X 1378, Y 487; 0 gives 1459, 1; 2 gives
                // 1459, 487. For sex 1 the following test is false, so its else branch checks for
                // 2, which fails and leaves 1378, 487 in place. Any other value leaves HeadBmp
                // empty.
                if (RuntimeServices.EqualityOperator(Reflect.field(role_obj,"sex"), 1))
                {
                    Reflect.setField(role_icon_uv,"X",1378);
                    Reflect.setField(role_icon_uv,"Y",487);
                }
                if (RuntimeServices.EqualityOperator(Reflect.field(role_obj,"sex"), 0))
                {
                    Reflect.setField(role_icon_uv,"X",1459);
                    Reflect.setField(role_icon_uv,"Y",1);
                }
                else
                {
                    if (RuntimeServices.EqualityOperator(Reflect.field(role_obj,"sex"), 2))
                    {
                        Reflect.setField(role_icon_uv,"X",1459);
                        Reflect.setField(role_icon_uv,"Y",487);
                    }
                }
                Reflect.setField(role_obj,"HeadBmp",role_icon_uv);
                Reflect.setField(role_obj,"LoginTime",Reflect.field(role_obj,"logintime"));
                Reflect.setField(role_obj,"Level",Reflect.field(role_obj,"level"));
            }
            // Roles is the same array whose elements were just extended.
            Reflect.setField(now_info,"Roles",Role_s);
            // The null check guards the field read on last_login. Only the matching area sets the
            // label text and GameLastServerId.
            if (!RuntimeServices.EqualityOperator(last_login, null) && RuntimeServices.EqualityOperator(Reflect.field(now_info,"id"), Reflect.field(last_login,"areaId")))
            {
                ((TextMesh)LastLoginServerText.GetComponent(typeof(TextMesh)) as TextMesh).text = as_string(Reflect.field(now_info,"name"));
                SHUserInfo.GameLastServerId = as_string(Reflect.field(last_login,"areaId"));
            }
        }
        Reflect.setField(event_param,"ServerInfo",server_info);
        Reflect.setField(event_param,"NowServerId",Reflect.field(last_login,"areaId"));
        Reflect.setField(rs_event,"EventThingsName","Init");
        Reflect.setField(rs_event,"EventParam",event_param);
        // SendMessage delivers the event to each component on this GameObject that has a method of
        // that name.
        SendMessage("setting_page_on_message_come2",rs_event);
	}
    
	virtual public void destroy_server_list_page (Notification e)
	{
        // Destroys the parent GameObject immediately, which removes this page along with it.
        MonoBehaviour.DestroyImmediate(transform.parent.gameObject);
	}
	virtual public void Main ()
	{
	}

	/// <summary>
	/// Returns the value as a DynamicObject, converting it through Boo's RuntimeServices.Coerce
	/// when it is not one already.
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
	/// Same pattern as as_dynamic, used so HxArray can read the areas and roles lists.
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
	/// Same pattern for strings, used for area names and area ids.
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
