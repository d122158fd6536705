/// <summary>
/// The currency codes of reward entries and purses: copper (the common coin), merit (geste) and gift
/// (gold, the paid coin).
/// </summary>
public class HxMoneyType : haxe.lang.HxObject
{
	public static string MONEY_COPPER = "copper";

	public static string MONEY_MERIT = "geste";

	public static string MONEY_GIFT = "gold";
}
