/*
 * Declares enums marked serializable; Locations and ColorTextAlignType carry the same nine
 * explicit values, so a value casts from one to the other by number.
 */
using UnityEngine;

[System.Serializable]
public enum Locations
{
		/// <summary>
		/// Values follow row times three plus column, top row and left column first: RightCenter is
		/// 1*3+2 = 5.
		/// </summary>
		LeftTop = 0,
		CenterTop = 1,
		RightTop = 2,
		LeftCenter = 3,
		Center = 4,
		RightCenter = 5,
		LeftBottom = 6,
		CenterBottom = 7,
		RightBottom = 8,
}

[System.Serializable]
public enum FontStyles
{
		YH,
		Blue,
}

[System.Serializable]
public enum LinkedFontStyles
{
		YH,
		Blue,
}

[System.Serializable]
public enum EffectType{
		GlowEffect,
		None,
}

[System.Serializable]
public enum Acess{
		php_event,
		all_event,
}

[System.Serializable]
public enum Tag
{
		Create,
		CreateNewLine,
		Skip,
		Bmp,
		None,
}

[System.Serializable]
public enum ColorTextAlignType
{  
	LeftTop = 0,
	CenterTop = 1,
	RightTop = 2,
	LeftCenter = 3,
	Center = 4,
	RightCenter = 5,
	LeftBottom = 6,
	CenterBottom = 7,
	RightBottom = 8,
}
