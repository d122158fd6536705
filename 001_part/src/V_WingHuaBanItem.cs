/*
 * Holds the references of one petal item, filled from the prefab; the class itself runs no code.
 */
using System;
using UnityEngine;

/// <summary>
/// One wing petal item, read by M_WingHuaBanItme.
/// </summary>
[Serializable]
public class V_WingHuaBanItem : MonoBehaviour
{
    public GuiButtonWithEvent HuaBanBtn;
    public GuiButtonWithEvent UpgradeBtn;
    public GuiButtonWithEvent CcBtn;
    public The_2D_Tile_Sprite_MeshUV BmpSpriteMeshUV;
    public ColorTextMain WingCondition;
    public TextMesh WingName;
    public TextMesh WingLevel;
    public Transform OpenedPoint;
    /// <summary>
    /// Un0penedPoint keeps its exact name because Unity binds the prefab's assigned reference by
    /// field name; renaming it loses that assignment.
    /// </summary>
    public Transform Un0penedPoint;
    public Transform UnopenedObj;
    public Transform WingselectedObj;
    public GameObject ActivedObj;
}
