/*
 * Holds the references for one market item: its picture and picture button, a level tag, name and
 * price text, and a buy button. It has no logic of its own.
 */
using System;
using UnityEngine;


/// <summary>
/// 市场系统_道具函
/// </summary>
[Serializable]
public class V_MarketItem : ViewBase
{
    public The_2D_Tile_Sprite_MeshUV Market_Item_pic;

    public ButtonMove Market_Item_pic_Btn;

    /// <summary>
    /// 装备等级
    /// </summary>
    public Transform LevelTag;

    public TextMesh Market_item_name_text;
    public TextMesh Market_item_price_text;
    public Transform Market_buy_btn;
    public ButtonMove Market_buy_btn_Btn;
    /// <summary>
    /// This only forwards to the base Awake, so the base setup still runs.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
