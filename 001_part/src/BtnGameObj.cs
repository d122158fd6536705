/*
 * Serializable pairing of a name with a GameObject and its button.
 */
using UnityEngine;
using System;

[Serializable]
public class BtnGameObj
{
	public string Name;
	public GameObject GameObj;
	public GuiButtonWithEvent Button;
}
