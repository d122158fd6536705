/// <summary>
/// A stage's pass status: 0 locked, LEVEL_NORMAL (1) open, 2 and 3 passed on difficulty 1 and 2,
/// LEVEL_PASS (4) passed on every difficulty. A difficulty "1".."3" needs status getLevelByServer(it)
/// to be entered, and passing it raises the status to one above that.
/// </summary>
public class HxTollgateType : haxe.lang.HxObject
{
	public static int LEVEL_LOCK = 0;

	public static int LEVEL_NORMAL = 1;

	public static int LEVEL_PASS = 4;

	/// <summary>
	/// The level of a difficulty as the server writes it ("1", "2", "3"); anything else counts as 1.
	/// </summary>
	public static int getLevelByServer(string diff)
	{
		haxe.lang.Null<int> n = global::Std.parseInt(diff);
		return ( n.hasValue && n.value >= 1 && n.value <= 3 ) ? n.value : 1;
	}
}
