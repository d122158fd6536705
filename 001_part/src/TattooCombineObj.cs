using UnityEngine;
using System;

/// <summary>
/// The parts of one slot in the combine screen.
/// </summary>
[Serializable]
public class TattooCombineObj
{
	public Transform BoxObj;
	public GuiButtonWithEvent Btn;
	public The_2D_Tile_Sprite_MeshUV ItemSpriteMeshUV;
	public The_2D_Tile_Sprite_MeshUV ItemBgSpriteMeshUV;
	public TextMesh LevelText;
	public TextMesh NameText;
}
