/*
 * Serializable references for one draggable slot: arrow, centre point, level text, button, sprite,
 * drag handler and background.
 */
using UnityEngine;
using System;

[Serializable]
public class BagHeroProperiesObj
{
	public Transform ArrowObj;
	public Transform CenterPosObj;
	public TextMesh LevelText;
	public GuiButtonWithEvent Btn;
	public The_2D_Tile_Sprite_MeshUV BmpSpriteMeshUV;
	public ButtonMoveWithNoOhterDrag ButtonMove;
	public Transform BgObj;
}
