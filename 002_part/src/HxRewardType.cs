/// <summary>
/// The "type" of a reward entry {type, code, amount}: an item (code = item id) or a currency (code =
/// an HxMoneyType).
/// </summary>
public class HxRewardType : haxe.lang.HxObject
{
	public static string TYPE_ITEM = "ITEM";

	public static string TYPE_CURRENCY = "CURRENCY";

	public static string TYPE_HERO = "HERO";
}
