/*
 * Holds the current platform, account id and server id as strings on an object kept across scene
 * loads. The constructor seeds defaults and store_now_server_info replaces them.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class Now_Server_Info : MonoBehaviour
{
	public string NowPlatform;
	
	public string NowPlatformAccountId;
	
	public string NowPlatformServerId;
	
	public Now_Server_Info()
	{
		NowPlatform = "office";
		NowPlatformAccountId = "demo_user";
		NowPlatformServerId = "area:1";
	}
	
	public virtual void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(((Component)transform).gameObject);
	}
	
	public virtual void store_now_server_info(DynamicObject server_data)
	{
		// All three fields are read by name from server_data and coerced to string, so they are
		// overwritten together.
		NowPlatform = (string)RuntimeServices.Coerce(Reflect.field(server_data, "Platform"), typeof(string));
		NowPlatformAccountId = (string)RuntimeServices.Coerce(Reflect.field(server_data, "PlatformAccountId"), typeof(string));
		NowPlatformServerId = (string)RuntimeServices.Coerce(Reflect.field(server_data, "PlatformServerId"), typeof(string));
	}
	
	public virtual void Main()
	{
	}
}
