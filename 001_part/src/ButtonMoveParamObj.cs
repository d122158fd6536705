using UnityEngine;
using System;

/// <summary>
/// Serializable references for a draggable object, its sprite and a 2D vector.
/// </summary>
[Serializable]
public class ButtonMoveParamObj
{
	public GameObject CanDragObj;
	public The_2D_Tile_Sprite_MeshUV DragBmpSpriteMeshUV;
	public Vector2 Vec2;
}
