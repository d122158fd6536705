/*
 * Serializable bundle of scene references for one head slot: images, level label, button and
 * highlight.
 */
using UnityEngine;
using System;

[Serializable]
public class BagHeroModelHeadObj
{
	public GameObject HeadBmpObj;
	public GameObject LockBmpObj;
	public TextMesh LevelText;
	public GuiButtonWithEvent Btn;
	public Transform SelectBgObj;
}
