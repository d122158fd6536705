using System;
using UnityEngine;

/// <summary>
/// Toy page that makes drugs, read by M_ToyComposeDrug and M_Toy. TypeNums are the type tabs; the DrugTips fields are its popup.
/// </summary>
[Serializable]
public class V_ToyComposeDrug : ViewBase
{
    public GuiButtonWithEvent DrugTipsConfirm;
    public GuiButtonWithEvent DrugTipsClose;
    public PageDrag PageDrag;
    public UnityTween PageDragTween;
    public The_2D_Tile_Sprite_MeshUV ItemIcon;
    public Transform DragParant;
    public Transform TypeSelect;
    public ObjGameObject[] TypeNums;
    public GameObject DrugTips;
    public TextMesh DrugTipsNumsText;
    public TextMesh DrugTipsMaxNumText;
    public TextMesh DrugTipsMoneyText;
    public TextMesh DrugTipsProbText;
}
