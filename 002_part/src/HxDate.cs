using System;

/// <summary>
/// Times in milliseconds since 1970 (UTC), as the server sends them.
/// </summary>
public class HxDate : haxe.lang.HxObject
{
	static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public static double timestamp_utc
	{
		get { return (DateTime.UtcNow - Epoch).TotalMilliseconds; }
	}

	/// <summary>
	/// The UTC fields of the time in a pattern with yyyy, MM, dd, HH, mm, ss (callers add 8 hours for
	/// local time, and pass countdowns under a day as times).
	/// </summary>
	public static string time_to_string_format(double ms, string format)
	{
		DateTime t = Epoch.AddMilliseconds(ms);
		return format.Replace("yyyy", t.Year.ToString("0000")).Replace("MM", t.Month.ToString("00")).Replace("dd", t.Day.ToString("00"))
			.Replace("HH", t.Hour.ToString("00")).Replace("mm", t.Minute.ToString("00")).Replace("ss", t.Second.ToString("00"));
	}

	/// <summary>
	/// The date and time at UTC+8.
	/// </summary>
	public static string time_to_string_e8(double ms)
	{
		return HxDate.time_to_string_format(ms + 28800000, "yyyy-MM-dd HH:mm");
	}
}
