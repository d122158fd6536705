using System;
using haxe.lang;

/// <summary>
/// Quality 1 to 6 (green, blue, purple, orange, red, gold; 0 white): colours, and the stones that
/// go with each quality.
/// </summary>
public class HxConstant : haxe.lang.HxObject
{
	static readonly string[] Names = new string[] { "White", "Green", "Blue", "Purple", "Orange", "Red", "Gold" };

	static readonly string[] Colors = new string[] { "#FFFFFF", "#00FF00", "#00C8FF", "#FA00FF", "#FF6400", "#FF0000", "#FAFF00" };

	/// <summary>Gold price of one star stone, by quality.</summary>
	static readonly int[] StonePrices = new int[] { 0, 2, 5, 10, 20, 40, 80 };

	static int clamp(int quality)
	{
		return System.Math.Max(0, System.Math.Min(6, quality));
	}

	/// <summary>The quality's colour name (ColorFont's names).</summary>
	public static string getEColorbyIndex(int quality)
	{
		return Names[clamp(quality)];
	}

	/// <summary>The quality's colour value.</summary>
	public static object getColorbyIndex(int quality)
	{
		return Colors[clamp(quality)];
	}

	/// <summary>Growth from 20 up: one quality per 10 points, 1 to 6.</summary>
	public static int getQualityByGrowth(int growth)
	{
		return System.Math.Max(1, System.Math.Min(6, 1 + (growth - 20) / 10));
	}

	/// <summary>The growth (quality-up) stone of a quality.</summary>
	public static string getQualityStoneId(int quality)
	{
		return "it:zizhi0" + clamp(quality);
	}

	/// <summary>The star stone of a quality (the Toy's alchemy types).</summary>
	public static string getStoneId(int quality)
	{
		return "it:huobansp0" + clamp(quality);
	}

	public static double getStonePrice(int quality)
	{
		return StonePrices[clamp(quality)];
	}

	/// <summary>The star stone's name, from the item table.</summary>
	public static string getStoneName(int quality)
	{
		return Runtime.toString(Reflect.field(HxDataManager.instance().getItemSO(HxConstant.getStoneId(quality)), "name")) ?? "";
	}
}
