using UnityEngine;
using System;

/// <summary>
/// The button, icon sprite and count text of a locked slot.
/// </summary>
[Serializable]
public class GemWashBgLockPicObj
{
	public GuiButtonWithEvent Btn;
	public The_2D_Tile_Sprite_MeshUV BmpSpriteMeshUV;
	public TextMesh NumText;
}
