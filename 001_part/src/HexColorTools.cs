using UnityEngine;
using System;
using System.Globalization;

/// <summary>
/// Turns a hex colour ("ffcc00", "#ffcc00", or with a fourth byte for alpha) into a Color.
/// </summary>
public class HexColorTools
{
	public static Color HexToRGB(string hex)
	{
		hex = hex.TrimStart('#');
		float a = hex.Length >= 8 ? hex_byte(hex, 6) : 1f;
		return new Color(hex_byte(hex, 0), hex_byte(hex, 2), hex_byte(hex, 4), a);
	}

	static float hex_byte(string hex, int start)
	{
		return byte.Parse(hex.Substring(start, 2), NumberStyles.HexNumber) / 255f;
	}
}
