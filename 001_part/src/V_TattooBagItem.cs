using System;
using UnityEngine;

/// <summary>
/// 武魂包内的武魂
/// </summary>
[Serializable]
public class V_TattooBagItem : MonoBehaviour
{
    /// <summary>
    /// 武魂的按钮图片
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV BmpObjSpriteMeshUV;
    /// <summary>
    /// Press and move handler for the rune button. ClickBtn is a separate click handler on the same
    /// item.
    /// </summary>
    public ButtonMove ButtonMove;
    /// <summary>
    /// 武魂的按钮挂件
    /// </summary>
    public Transform BmpObj;
    /// <summary>
    /// 武魂的数量
    /// </summary>
    public TextMesh NumText;
    /// <summary>
    /// 武魂的数量
    /// </summary>
    public TextMesh LevelText;
    /// <summary>
    /// 武魂的按钮
    /// </summary>
    public TextMesh NameText;
    /// <summary>
    /// 武魂选中时的底板
    /// </summary>
    public Transform GoodsSelectBg;
    /// <summary>
    /// 武魂选中时出现的打勾符号
    /// </summary>
    public Transform GoodsSelectedObj;
    /// <summary>
    /// 武魂的按钮
    /// </summary>
    public GuiButtonWithEvent ClickBtn;
    /// <summary>
    /// 激活图片
    /// </summary>
    public Transform ActivateTag;
    /// <summary>
    /// 武魂的按钮图片
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV ItemBgSpriteMeshUV;
}
