using System;
using haxe.lang;

/// <summary>
/// One request to the game server: its code and its data (JSON text). gcontent() is the text sent,
/// {"ServerData":...,"Code":"..."}, the shape of the client's other server requests.
/// </summary>
public class HxMessage : haxe.lang.HxObject
{
	/// <summary>
	/// The player's user id, from the login.
	/// </summary>
	public static int UserId;

	public string code;

	public string serverData;

	public HxMessage()
	{
	}

	/// <summary>
	/// No data sends an empty object.
	/// </summary>
	public virtual string gcontent()
	{
		return "{\"ServerData\":" + (string.IsNullOrEmpty(this.serverData) ? "{}" : this.serverData) + ",\"Code\":\"" + this.code + "\"}";
	}
}
