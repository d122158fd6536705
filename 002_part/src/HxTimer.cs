/*
 * Counts whole seconds since reset and, on each frame, catches up on any seconds passed, calling
 * TimeRunning with the new count on every registered object. Release builds a new list without the
 * object.
 */
using System;
using haxe.lang;

/// <summary>
/// Calls TimeRunning(seconds) on each registered object once a second of game time, driven by
/// HxMain.every_frame.
/// </summary>
public class HxTimer : haxe.lang.HxObject
{
	static global::Array<object> timers = new global::Array<object>();

	static int seconds;

	static float start;

	public static void reset()
	{
		HxTimer.timers = new global::Array<object>();
		HxTimer.seconds = 0;
		HxTimer.start = UnityEngine.Time.time;
	}

	/// <summary>
	/// Registering twice changes nothing.
	/// </summary>
	public static void Register(object obj)
	{
		if (HxArraySort.GetArrayIndex(HxTimer.timers, obj, null) < 0)
		{
			HxTimer.timers.push(obj);
		}
	}

	public static void Release(object obj)
	{
		global::Array<object> rest = new global::Array<object>();
		foreach (object o in HxTimer.timers)
		{
			if (o != obj)
			{
				rest.push(o);
			}
		}
		HxTimer.timers = rest;
	}

	public static void every_frame()
	{
		// Elapsed time is cut to whole seconds; 3.7 seconds after reset gives 3.
		int now = (int)(UnityEngine.Time.time - HxTimer.start);
		// If a slow frame jumps from 1 to 4 seconds, TimeRunning gets 2, 3 and 4 in turn.
		while (HxTimer.seconds < now)
		{
			HxTimer.seconds++;
			// Looping over a copy lets TimeRunning call Register or Release without changing this
			// pass.
			foreach (object o in new System.Collections.Generic.List<object>(HxTimer.timers))
			{
				Runtime.callField(o, "TimeRunning", Runtime.hash("TimeRunning"), new global::Array<object>(new object[] { HxTimer.seconds }));
			}
		}
	}
}
