using System;
using haxe.lang;

/// <summary>
/// Sends requests to the game server through MainMc (the reply comes back to HxMain.php_in), shows
/// the floating tip and logs.
/// </summary>
public class HxMessageManager : haxe.lang.HxObject
{
	public static HxMessageManager m_instance;

	public HxMessageManager()
	{
	}

	public static HxMessageManager instance()
	{
		if (HxMessageManager.m_instance == null)
		{
			HxMessageManager.m_instance = new HxMessageManager();
		}
		return HxMessageManager.m_instance;
	}

	/// <summary>
	/// content is an HxMessage's gcontent().
	/// </summary>
	public virtual void sendMessage(string content, Null<bool> unused)
	{
		HxMain.root.MainMc.main_php_out(content);
	}

	/// <summary>
	/// A request of code; data is an object (sent as its JSON), JSON text (sent as it is) or null ({}).
	/// </summary>
	public static void post(string code, object data)
	{
		HxMessage msg = new HxMessage();
		msg.code = code;
		msg.serverData = data == null ? null : data as string ?? haxe.Json.stringify(data);
		HxMessageManager.instance().sendMessage(msg.gcontent(), default(Null<bool>));
	}

	/// <summary>
	/// post, holding the Common loading lock until the reply's handler releases it.
	/// </summary>
	public static void send(string code, object data)
	{
		HxLoading.Register(HxLoading.Common, new Null<bool>(false, true));
		HxMessageManager.post(code, data);
	}

	/// <summary>
	/// A reply arrived: releases the Common loading lock; false, with the server's tip (byCode: the
	/// shops' tip for its code), when it failed.
	/// </summary>
	public static bool ok(object v, bool byCode = false)
	{
		HxLoading.Release(HxLoading.Common, new Null<bool>(false, true));
		if (!Runtime.eq(Reflect.field(v, "code"), 0))
		{
			if (byCode)
			{
				HxToy.instance().errorCodeHandle(Runtime.toInt(Reflect.field(v, "code")));
			}
			else
			{
				HxMessageManager.Notice(Std.@string(Reflect.field(Reflect.field(v, "content"), "php_msg")), default(string));
			}
			return false;
		}
		return true;
	}

	/// <summary>
	/// A reply's content (ok), or null when it failed.
	/// </summary>
	public static object content(object v)
	{
		return HxMessageManager.ok(v) ? Reflect.field(v, "content") : null;
	}

	/// <summary>
	/// The floating tip, in the tip markup (the same event the screens post by hand).
	/// </summary>
	public static void Notice(string text, string unused)
	{
		HxMain.output("HxNoticeCommon", "Notice_Send", "Msg", "<s:0.048><c:ffff00>" + text);
	}

	public static void print(object v)
	{
		UnityEngine.Debug.Log(Std.@string(v));
	}
}
