using System;

/// <summary>
/// Start-up state: isGameInit is set while the logic starts, until the role has arrived.
/// </summary>
public class HxLaucher : haxe.lang.HxObject
{
	public static bool isGameInit;
}
