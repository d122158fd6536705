using System;
using UnityEngine;
/// <summary>
/// 武魂包内套装的界面
/// </summary>
[Serializable]
public class V_TattooBagCutSet : MonoBehaviour
{
    /// <summary>
    /// 武魂包右侧 恭喜获得：字体的皮肤
    /// </summary>
    public ColorTextMain ItemInfoColorText;
    /// <summary>
    /// 武魂包右侧 恭喜获得：字体的皮肤
    /// </summary>
    public Slip ItemInfoSlip;
    /// <summary>
    /// 武魂包右侧 恭喜获得：字体的皮肤
    /// </summary>
    public TextMesh ItemInfoTitleText;
    /// <summary>
    /// 武魂包右侧 恭喜获得：字体的皮肤
    /// </summary>
    public TextMesh TattooInkText;
    /// <summary>
    /// 翻页
    /// </summary>
    public PageDrag PageDrag;
    /// <summary>
    /// 武魂框
    /// </summary>
    public Transform TattooItem;
    /// <summary>
    /// 武魂挂点
    /// </summary>
    public Transform TattooItemPageStartPosObj;
    /// <summary>
    /// 武魂的父集
    /// </summary>
    public Transform TattooBagCutSetParentObj;
    /// <summary>
    /// 武魂的拖拽件
    /// </summary>
    public GameObject DragObj;
    /// <summary>
    /// 武魂的拖拽件
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV DragBmpSpriteMeshUV;
    /// <summary>
    /// 武魂的拖拽件
    /// </summary>
    public Transform ItemSelectedBg;
    /// <summary>
    /// 转换武魂按钮
    /// </summary>
    public GuiButtonWithEvent TransformTattooBtn;
    /// <summary>
    /// 转换武魂
    /// </summary>
    public TextMesh TransformTattooText;
    /// <summary>
    /// 转换武魂按钮名字背景
    /// </summary>
    public TextMesh TransformTattooBgText;
    /// <summary>
    /// 装备按钮
    /// </summary>
    public GuiButtonWithEvent EquipBtn;
    /// <summary>
    /// 装备按钮武将
    /// </summary>
    public TextMesh EquipBtnText;
    /// <summary>
    /// 装备按钮武将
    /// </summary>
    public TextMesh EquipBtnBgText;
}
