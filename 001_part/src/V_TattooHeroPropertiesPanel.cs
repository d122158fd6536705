using System;
using UnityEngine;

/// <summary>
/// 武魂包属性界面
/// </summary>
[Serializable]
public class V_TattooHeroPropertiesPanel : MonoBehaviour
{
    /// <summary>
    /// 武魂属性框-速度
    /// </summary>
    public TextMesh SpeedText;
    /// <summary>
    /// 武魂属性框-攻击
    /// </summary>
    public TextMesh AttackText;
    /// <summary>
    /// 武魂属性框-暴击
    /// </summary>
    public TextMesh CritText;
    /// <summary>
    /// 武魂属性框-生命
    /// </summary>
    public TextMesh HealthText;
    /// <summary>
    /// 武魂属性框-闪避
    /// </summary>
    public TextMesh MissText;
    /// <summary>
    /// 武魂属性框-防御
    /// </summary>
    public TextMesh ArmorText;
    /// <summary>
    /// 武魂属性框-破击
    /// </summary>
    public TextMesh IgnoreText;
    /// <summary>
    /// 武魂属性框-命中
    /// </summary>
    public TextMesh AccuracyText;
    /// <summary>
    /// 武魂属性框-名字
    /// </summary>
    public TextMesh NameText;
    /// <summary>
    /// 武魂属性框-武魂槽
    /// </summary>
    public TattooProperiesObj[] AllTattooItem;
    /// <summary>
    /// 武魂属性框-武魂拖拽物
    /// </summary>
    public GameObject TattooItemCanDragobj;
    /// <summary>
    /// 武魂属性框-武魂拖拽物
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV TattooDragBmpobj;
    /// <summary>
    /// 武魂属性选择时框
    /// </summary>
    public Transform ItemSelectedBg;
}
