using System;
using UnityEngine;

/// <summary>
/// Tattoo upgrade confirmation popup, read by M_TattooUpgradePop.
/// </summary>
[Serializable]
public class V_TattooUpgradePop : MonoBehaviour
{
    public GuiButtonWithEvent ConfirmBtn;
    public GuiButtonWithEvent CancelBtn;
    public The_2D_Tile_Sprite_MeshUV TattooBmpSpriteMeshUV;
    public TextMesh TattooNameText;
    public TextMesh TattooLevelText;
    public ColorTextMain TipsColorFont;
}
