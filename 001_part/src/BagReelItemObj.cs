/*
 * Serializable references for one list item: sprite, image object, button, and level and count
 * labels.
 */
using UnityEngine;
using System;

[Serializable]
public class BagReelItemObj
{
	public The_2D_Tile_Sprite_MeshUV BmpSpriteMeshUV;
	public GameObject BmpObj;
	public GuiButtonWithEvent Btn;
	public TextMesh LevelText;
	public Transform LevelBg;
	public TextMesh NumText;
}
