using System;
using UnityEngine;

/// <summary>
/// 武魂商城界面由武魂组成
/// </summary>
[Serializable]
public class V_TattooShopItem : MonoBehaviour
{
    /// <summary>
    /// 武魂1按钮的图片
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV BmpObjSpriteMeshUV;
    /// <summary>
    /// 武魂1按钮的功能
    /// </summary>
    public ButtonMove BmpButtonMove;
    /// <summary>
    /// 武魂1按钮的兑换功能
    /// </summary>
    public ButtonMove ExchangeButtonMove;
    /// <summary>
    /// 陨石1按钮的图片
    /// </summary>
    public Transform BmpObj;
    /// <summary>
    /// 武魂1按钮的价格
    /// </summary>
    public TextMesh PriceText;
    /// <summary>
    /// 武魂1按钮的级别
    /// </summary>
    public TextMesh LevelText;
    /// <summary>
    /// 武魂1按钮的名字
    /// </summary>
    public TextMesh NameText;
    /// <summary>
    /// 武魂1按钮级别底板
    /// </summary>
    public Transform LevelTextBg;
    /// <summary>
    /// 武魂1按钮是否已激活图片
    /// </summary>
    public Transform ActivateTag;
    /// <summary>
    /// 武魂1按钮的底板
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV ItemBgSpriteMeshUV;
}
