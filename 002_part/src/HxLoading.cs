using System;
using haxe.lang;

/// <summary>
/// The busy lock: each request takes its kind's lock and its reply handler releases it. The
/// loading overlay shows while any lock is held.
/// </summary>
public class HxLoading : haxe.lang.HxObject
{
	public const int Common = 0;
	public const int UserInfo = 1;
	public const int WorldMap = 2;

	static int[] counts = new int[3];

	static HxLoading m_instance;

	public static HxLoading instance()
	{
		return HxLoading.m_instance ?? (HxLoading.m_instance = new HxLoading());
	}

	/// <summary>
	/// Loding_Send: the charge's overlay (UIChargeLoading Show, then Hide) holds the common lock
	/// while its order is asked for.
	/// </summary>
	public virtual void event_in(object v)
	{
		if (Runtime.eq(Reflect.field(v, "EventFrom"), "UIChargeLoading") && Runtime.eq(Reflect.field(v, "EventThingsName"), "Show"))
		{
			HxLoading.Register(HxLoading.Common, new Null<bool>(true, true));
		}
		else if (Runtime.eq(Reflect.field(v, "EventFrom"), "UIChargeLoading"))
		{
			HxLoading.Release(HxLoading.Common, new Null<bool>(true, true));
		}
	}

	public static void reset()
	{
		HxLoading.counts = new int[3];
	}

	static int total()
	{
		return HxLoading.counts[0] + HxLoading.counts[1] + HxLoading.counts[2];
	}

	/// <summary>
	/// screen: the overlay also covers the screen.
	/// </summary>
	public static void Register(int kind, Null<bool> screen)
	{
		if (HxLoading.total() == 0)
		{
			HxLoading.show("Show", screen.hasValue && screen.value);
		}
		HxLoading.counts[kind]++;
	}

	/// <summary>
	/// A release without a registration changes nothing.
	/// </summary>
	public static void Release(int kind, Null<bool> screen)
	{
		if (HxLoading.counts[kind] == 0)
		{
			return;
		}
		HxLoading.counts[kind]--;
		if (HxLoading.total() == 0)
		{
			HxLoading.show("Hide", false);
		}
	}

	static void show(string state, bool screen)
	{
		DynamicObject param = new DynamicObject();
		Reflect.setField(param, "State", state);
		Reflect.setField(param, "Screen", screen);
		HxMain.output("HxLoading", "Loding_Send", state, param);
	}
}
