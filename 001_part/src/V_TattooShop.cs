using System;
using UnityEngine;

/// <summary>
/// 武魂商城
/// </summary>
[Serializable]
public class V_TattooShop : MonoBehaviour
{
    //武魂包
    /// <summary>
    /// 隐藏
    /// </summary>
    public GuiButtonWithEvent HideBtn;
    /// <summary>
    /// 武魂商城界面
    /// </summary>
    public GameObject TattooShopCutSet;
    /// <summary>
    /// 自身的元宝数量
    /// </summary>
    public TextMesh OwnGoldText;
    /// <summary>
    /// 翻页拖拽件
    /// </summary>
    public PageDrag PageDrag;
    /// <summary>
    /// 武魂商城背景底板
    /// </summary>
    public Transform DragBackParentObj;
    /// <summary>
    /// 武魂商城挂点
    /// </summary>
    public Transform StartPoint;
    /// <summary>
    /// 武魂挂件
    /// </summary>
    public Transform TattooShopItem;
    /// <summary>
    /// 底部按钮1
    /// </summary>
    public GuiButtonWithEvent TattooShopBtn1;
    /// <summary>
    /// 底部按钮1名字
    /// </summary>
    public TextMesh TattooShopBtn1Text;
    /// <summary>
    /// 底部按钮1底框
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV TattooShopBtn1SpriteMeshUV;
    /// <summary>
    /// 底部按钮2
    /// </summary>
    public GuiButtonWithEvent TattooShopBtn2;
    /// <summary>
    /// 底部按钮2名字
    /// </summary>
    public TextMesh TattooShopBtn2Text;
    /// <summary>
    /// 底部按钮2底框
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV TattooShopBtn2SpriteMeshUV;
    //买武魂的相关界面
    /// <summary>
    /// 买武魂的物体
    /// </summary>
    public Transform BuyTattooPopObj;
    /// <summary>
    /// 武魂组件的名字
    /// </summary>
    public ColorTextMain BuyTattooPopNameText;
    /// <summary>
    /// 武魂组件的图像的背景
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV BuyTattooPopItemBmpBgSpriteMeshUV;
    /// <summary>
    /// 武魂组件的图像
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV BuyTattooPopItemBmpSpriteMeshUV;
    /// <summary>
    /// 武魂组件的激活
    /// </summary>
    public Transform BuyTattooPopItemActivateObj;
    /// <summary>
    /// 武魂组件的数量
    /// </summary>
    public TextMesh BuyTattooPopItemNumText;
    /// <summary>
    /// 武魂组件的价格
    /// </summary>
    public TextMesh BuyTattooPopPricesText;
    /// <summary>
    /// 武魂组件的类型
    /// </summary>
    public TextMesh BuyTattooPopTypeText;
    /// <summary>
    /// 武魂组件的购买按钮
    /// </summary>
    public GuiButtonWithEvent BuyTattooPopBuyBtn;
    /// <summary>
    /// 武魂组件的增加按钮
    /// </summary>
    public GuiButtonWithEvent BuyTattooPopPlusNumBtn;
    /// <summary>
    /// 武魂组件的减少按钮
    /// </summary>
    public GuiButtonWithEvent BuyTattooPopReduseNumBtn;
    /// <summary>
    /// 武魂组件的关闭按钮
    /// </summary>
    public GuiButtonWithEvent BuyTattooPopHideBtn;
    /// <summary>
    /// 武魂组件的查看按钮
    /// </summary>
    public GuiButtonWithEvent BuyTattooPopLookBtn;
    /// <summary>
    /// 翻页拖拽件
    /// </summary>
    public GatherHero_Scroll_Bar PageDragBar;
}
