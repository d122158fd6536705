using UnityEngine;
using System;

/// <summary>
/// One named entry in a view's Map, found by Name through HashMap.
/// </summary>
[Serializable]
public class ObjGameObject
{
	public string Name;
	public string Rem;
	public GameObject GameObj;
	public GuiButtonWithEvent Button;
	public ViewBase View;
	public TextMesh text;
}
