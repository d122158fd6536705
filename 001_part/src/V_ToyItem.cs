/*
 * Only holds the references of one toy cell, set from the prefab.
 */
using System;
using UnityEngine;

/// <summary>
/// One toy item cell, read by M_ToyItem.
/// </summary>
[Serializable]
public class V_ToyItem : MonoBehaviour
{
    public ButtonMove ButtonMove;
    public GuiButtonWithEvent SellSelectBtn;
    /// <summary>
    /// Icon and ItemBg are atlas sprites. TinyUI.SetObjMesh or set_mesh_uv_by_xy moves either of
    /// them to another cell of the same size, given by its top-left corner.
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV Icon;
    public The_2D_Tile_Sprite_MeshUV ItemBg;
    public TextMesh NameText;
    public TextMesh NumText;
    public GameObject SpIcon;
    public GameObject TextBg;
    public GameObject ComposeMark;
    public GameObject SellBg;
    public GameObject SellSelect;
}
