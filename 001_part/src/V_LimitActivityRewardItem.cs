/*
 * Holds one reward entry's button with its texts and sprite, a second sprite with its own button,
 * and a wrapped reward text.
 */
using UnityEngine;
using System;
[Serializable]
public class V_LimitActivityRewardItem : MonoBehaviour
{
    public GuiButtonWithEvent Btn;
    public TextMesh BtnText;
    public TextMesh BtnBgText;
    public The_2D_Tile_Sprite_MeshUV BtnBmpSpriteMeshUV;
    public The_2D_Tile_Sprite_MeshUV BmpSpriteMeshUV;
    public GuiButtonWithEvent BmpBtn;
    public TextWarp GetRewardContentText;
}
