/*
 * Lights a row of three star objects to match a star count. Init looks up the Star0 to Star2
 * objects in the viewer and applies the count read from the data, and Refresh reapplies a new
 * count to the same objects. Stars below the count get the origin mesh coordinates, and the rest
 * get the gray ones.
 */
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using UnityEngine;


[Serializable]
public class M_PeoplePropertyStarBar : MonoBehaviour
{
	public ViewBase Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Filled by Init, so Refresh only works after Init has run.
	/// </summary>
	private GameObject[] stars = new GameObject[3];
	private TinyUI tinyUI = TinyUI.Instance();
	private int originX = 235;
	private int originY;
	private int grayX = 297;
	private int grayY;
	private int total = 3;
	public virtual void Init(object data)
	{
		stars[0] = Viewer.HashMap["Star0"].GameObj;
		stars[1] = Viewer.HashMap["Star1"].GameObj;
		stars[2] = Viewer.HashMap["Star2"].GameObj;
		object _stars = data;
		// The Stars field is unboxed from an untyped object. For example, a count of 2 sets stars
		// 0 and 1 to the origin coordinates and star 2 to the gray coordinates.
		int starCount = RuntimeServices.UnboxInt32(Reflect.field(_stars, "Stars"));
		for (int i = 0; i < starCount; i++)
		{
			tinyUI.SetObjMesh(stars[i], originX, originY);
		}
		// Starts where the first loop stopped, so each of the three slots is set exactly once.
		for (int _i = starCount; _i < total; _i++)
		{
			tinyUI.SetObjMesh(stars[_i], grayX, grayY);
		}
	}
	/// <summary>
	/// Same split as Init, but the count is passed in directly instead of read from a data object.
	/// </summary>
	public virtual void Refresh(int num)
	{
		for (int i = 0; i < num; i++)
		{
			tinyUI.SetObjMesh(stars[i], originX, originY);
		}
		for (int _i = num; _i < total; _i++)
		{
			tinyUI.SetObjMesh(stars[_i], grayX, grayY);
		}
	}
}
