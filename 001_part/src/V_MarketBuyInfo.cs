using System;
using UnityEngine;


/// <summary>
/// Detail panel for one market item: picture, count, price and a scrolled description.
/// </summary>
[Serializable]
public class V_MarketBuyInfo : ViewBase
{
    /// <summary>
    /// 市场系统_道具函详细_道具图
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV Market_Item_Info_pic;

    /// <summary>
    /// 装备等级
    /// </summary>
    public Transform LevelTag;

    /// <summary>
    /// 市场系统_道具函详细_数量信息
    /// </summary>
    public TextMesh Market_Item_Info_nums_text;

    /// <summary>
    /// 市场系统_道具函详细_价格信息
    /// </summary>
    public TextMesh Market_Item_Info_prices_text;

    /// <summary>
    /// 描述
    /// </summary>
    public ColorTextMain Market_Item_Info_ColorFont;

    /// <summary>
    /// 市场系统_道具函详细_描述信息_滚动条
    /// </summary>
    public Slip Market_Item_InfoList_Drag_Back;

    /// <summary>
    /// Only calls ViewBase.Awake. If the base call is removed, the base class setup no longer runs
    /// for this panel.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
