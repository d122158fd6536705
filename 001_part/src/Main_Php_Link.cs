using UnityEngine;
using System;
using System.Collections;
using haxe.lang;

/// <summary>
/// The main scene's link to the game server (SHUserInfo.PHP_LINK). When the scene opens it logs the
/// role in, and on the first success opens CoreMain's gate (main_internal_event, slot 0) once.
/// Then it sends each message the logic posts on "send_php" and posts the reply,
/// {Code, ServerData:{code, content}}, on "main_php_in". A failed exchange shows the reconnect tip;
/// a failed message is also answered with code -9999, so its handler releases its lock.
/// </summary>
[Serializable]
public class Main_Php_Link : MonoBehaviour
{
	/// <summary>
	/// The session the game login gave.
	/// </summary>
	private string sid;

	private bool gate_open;

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "send_php");
	}

	public virtual IEnumerator Start()
	{
		DynamicObject login = new DynamicObject();
		Reflect.setField(login, "userId", SHUserInfo.UserId);
		Reflect.setField(login, "openid", SHUserInfo.NowPlatformAccountId);
		Reflect.setField(login, "sessionid", SHUserInfo.sessionid);
		HxMessage msg = new HxMessage();
		msg.code = HxMessageCode.USER_LOGIN;
		msg.serverData = haxe.Json.stringify(login);
		WWW www = new WWW(link(msg.gcontent()));
		while (!www.isDone && www.error == null)
		{
			yield return www;
		}
		object reply = read(www);
		object server_data = Reflect.field(reply, "ServerData");
		if (reply == null || !Runtime.eq(Reflect.field(server_data, "code"), 0))
		{
			reconnect_tip();
			yield break;
		}
		sid = Std.@string(Reflect.field(Reflect.field(server_data, "content"), "sid"));
		if (!gate_open)
		{
			gate_open = true;
			NotificationCenter.DefaultCenter().PostNotification(this, "main_internal_event", 0);
		}
	}

	/// <summary>
	/// The message's URL; after the login its ServerData carries the session as "sid".
	/// </summary>
	private string link(string message)
	{
		if (sid != null)
		{
			DynamicObject sent = (DynamicObject)haxe.Json.parse(message);
			DynamicObject data = Reflect.field(sent, "ServerData") as DynamicObject ?? new DynamicObject();
			Reflect.setField(data, "sid", sid);
			Reflect.setField(sent, "ServerData", data);
			message = haxe.Json.stringify(sent);
		}
		return SHUserInfo.PHP_LINK + WWW.EscapeURL(message);
	}

	/// <summary>
	/// The reply's JSON, or null after a network error or a reply that is not JSON.
	/// </summary>
	private static object read(WWW www)
	{
		if (www.error != null)
		{
			return null;
		}
		try
		{
			return haxe.Json.parse(www.text);
		}
		catch (FormatException)
		{
			return null;
		}
	}

	private void reconnect_tip()
	{
		DynamicObject tip = new DynamicObject();
		Reflect.setField(tip, "Title", "您的网络出现异常,请重新进入游戏!");
		Reflect.setField(tip, "BtnText", "确定");
		NotificationCenter.DefaultCenter().PostNotification(this, "reconnect_server_show_tip_by_text", tip);
	}

	public virtual void send_php(Notification e)
	{
		StartCoroutine(send((string)e.data));
	}

	private IEnumerator send(string message)
	{
		WWW www = new WWW(link(message));
		while (!www.isDone && www.error == null)
		{
			yield return www;
		}
		object reply = read(www);
		if (reply == null)
		{
			reconnect_tip();
			DynamicObject failed = new DynamicObject();
			Reflect.setField(failed, "code", -9999);
			reply = new DynamicObject();
			Reflect.setField(reply, "Code", Reflect.field(haxe.Json.parse(message), "Code"));
			Reflect.setField(reply, "ServerData", failed);
		}
		NotificationCenter.DefaultCenter().PostNotification(this, "main_php_in", reply);
	}
}
