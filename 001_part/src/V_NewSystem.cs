/*
 * Holds the new-system popup's tip text, close button and icon.
 */
using System;
using UnityEngine;

// 新系统开放界面
[Serializable]
public class V_NewSystem : ViewBase
{
    public ColorTextMain Tips;

    public GuiButtonWithEvent ColseBtn;
    public The_2D_Tile_Sprite_MeshUV Icon;
}
