using System;
using haxe.lang;

/// <summary>
/// The zodiac window's link to the game server: sendMessage90_1 asks for a draw (how many, and
/// whether gold pays) through the logic's message path, one at a time; the answer (main_php_in,
/// by its code) goes to the window's Twelve_Animals_Accept.
/// </summary>
[System.Serializable]
public class Twelve_Animals_Php : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// A draw {num, gold} -> {Name} (what was drawn).
	/// </summary>
	public const string ZODIAC_DRAW = "2090_001";

	private bool waiting;

	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "main_php_in");
	}

	public virtual void sendMessage90_1(int _num, bool _gold)
	{
		if (this.waiting)
		{
			return;
		}
		this.waiting = true;
		DynamicObject data = new DynamicObject();
		Reflect.setField(data, "num", _num);
		Reflect.setField(data, "gold", _gold);
		HxMessageManager.post(ZODIAC_DRAW, data);
	}

	public virtual void main_php_in(Notification e)
	{
		object reply = e.data;
		if (Std.@string(Reflect.field(reply, "Code")) != ZODIAC_DRAW)
		{
			return;
		}
		this.waiting = false;
		((Twelve_Animals_Accept)this.GetComponent(typeof(Twelve_Animals_Accept))).on_draw(Reflect.field(reply, "ServerData"));
	}
}
