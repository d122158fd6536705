using System;
using UnityEngine;

/// <summary>
/// Toy page that calls heroes, read by M_ToyCallHero and M_Toy. The ComposeTips fields are its popup.
/// </summary>
[Serializable]
public class V_ToyCallHero : ViewBase
{
    public GuiButtonWithEvent ComposeTipsCofirmBtn;
    public GuiButtonWithEvent ComposeTipsCloseBtn;
    public PageDrag PageDrag;
    public UnityTween PageDragTween;
    public The_2D_Tile_Sprite_MeshUV Icon;
    public The_2D_Tile_Sprite_MeshUV SpIcon;
    public Transform DragParant;
    public Transform ToyItemSelect;
    public GameObject ComposeTips;
    public TextMesh HeroName;
    public TextMesh HeroNameText;
    public TextMesh HeroAttrText;
    public TextMesh GoldText;
    public TextMesh ComposeNumText;
}
