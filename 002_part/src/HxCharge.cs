/// <summary>
/// Sends the player to the recharge window.
/// </summary>
public class HxCharge : haxe.lang.HxObject
{
	/// <summary>
	/// Opens it as its menu button does.
	/// </summary>
	public static void CallCharge()
	{
		HxMain.root.event_in(HxMain.evt("UIRecharge", "Menu", "Show", null));
	}
}
