using System;

/// <summary>
/// The input layer that is live: buttons and slips react only while it equals their MyClickLayer.
/// 0 is the main scene; a screen raises it when it opens and puts the old value back when it
/// closes.
/// </summary>
public class ClickLayer
{
	public static int NowClickLayer = 0;
}
