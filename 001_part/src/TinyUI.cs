using UnityEngine;
using System;
using System.Text.RegularExpressions;
using haxe.lang;

/// <summary>
/// Small helpers the screens share: texts and sprite cells of objects, colour markup, career
/// labels, progress bars and render layers.
/// </summary>
public class TinyUI
{
	static TinyUI instance;

	public static TinyUI Instance()
	{
		if (instance == null)
			instance = new TinyUI();
		return instance;
	}

	public virtual void SetObjText(GameObject obj, object text)
	{
		((TextMesh)obj.GetComponent(typeof(TextMesh))).text = text == null ? string.Empty : text.ToString();
	}

	public virtual void SetObjText(Transform obj, object text)
	{
		SetObjText(obj.gameObject, text);
	}

	public virtual string GetObjText(GameObject obj)
	{
		return ((TextMesh)obj.GetComponent(typeof(TextMesh))).text;
	}

	public virtual void SetObjMesh(GameObject obj, float x, float y)
	{
		The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(obj, x, y);
	}

	public virtual void SetObjMesh(Transform obj, float x, float y)
	{
		SetObjMesh(obj.gameObject, x, y);
	}

	/// <summary>
	/// The cell as the logic gives it: {X, Y}.
	/// </summary>
	public virtual void SetObjMesh(GameObject obj, DynamicObject cell)
	{
		SetObjMesh(obj, Convert.ToSingle(Reflect.field(cell, "X")), Convert.ToSingle(Reflect.field(cell, "Y")));
	}

	public virtual void SetObjMesh(Transform obj, DynamicObject cell)
	{
		SetObjMesh(obj.gameObject, cell);
	}

	/// <summary>
	/// A quality name ("Green", "Blue", ...) takes its colour from ColorFont; six hex digits
	/// without '#' ("ffff00") are used as they are.
	/// </summary>
	public virtual string GetColorText(string color, string text)
	{
		if (Regex.IsMatch(color, "^[0-9a-fA-F]{6}$"))
			return ColorFont.getColorText("#" + color, text);
		return ColorFont.getColorTextByQuality(color, text);
	}

	/// <summary>
	/// The one-character Chinese name of a quality colour, as ColorFont.getChineseColorText gives
	/// it, without its markup.
	/// </summary>
	public virtual string GetColorZhName(string color)
	{
		return Regex.Replace(ColorFont.getChineseColorText(color), "<[^>]*>", string.Empty);
	}

	/// <summary>
	/// The one-character label of a career code ("3" gives "群"); anything not a number is
	/// returned as it is.
	/// </summary>
	public virtual string GetCarrerChar(string career)
	{
		int code;
		if (!int.TryParse(career, out code))
			return career;
		return Battle_Array_Set_Hero_Page.get_profession_string(code);
	}

	/// <summary>
	/// Puts obj and everything under it on a render layer.
	/// </summary>
	public virtual void SetObjLayer(Transform obj, int layer)
	{
		obj.gameObject.layer = layer;
		foreach (Transform child in obj)
			SetObjLayer(child, layer);
	}

	/// <summary>
	/// Scales the bar on x to cur/max of fullScaleX; the bar grows from its left end. A max of 0
	/// shows an empty bar.
	/// </summary>
	public virtual void SetProgress(GameObject bar, int max, int cur, float fullScaleX)
	{
		float rate = max <= 0 ? 0f : Mathf.Clamp01((float)cur / max);
		Vector3 scale = bar.transform.localScale;
		scale.x = fullScaleX * rate;
		bar.transform.localScale = scale;
	}

	/// <summary>
	/// Puts the number at the right end of its bar.
	/// </summary>
	public virtual void SetProgressBarNumPosX(GameObject bar, GameObject num)
	{
		Vector3 pos = num.transform.position;
		pos.x = bar.transform.position.x + bar.renderer.bounds.size.x;
		num.transform.position = pos;
	}
}
