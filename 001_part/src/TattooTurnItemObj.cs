using UnityEngine;
using System;

/// <summary>
/// The button and icon of one turn item.
/// </summary>
[Serializable]
public class TattooTurnItemObj
{
	public GuiButtonWithEvent Btn;
	public The_2D_Tile_Sprite_MeshUV BmpSpriteMeshUV;
}
