using UnityEngine;
using System;

/// <summary>
/// The parts of one property slot, including its lock marker.
/// </summary>
[Serializable]
public class TattooProperiesObj
{
	public Transform ArrowObj;
	public Transform CenterPosObj;
	public TextMesh LevelText;
	public GuiButtonWithEvent Btn;
	public The_2D_Tile_Sprite_MeshUV BmpSpriteMeshUV;
	public ButtonMoveWithNoOhterDrag ButtonMove;
	public Transform LockObj;
	public Transform BgObj;
}
