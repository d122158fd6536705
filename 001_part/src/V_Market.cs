using System;
using UnityEngine;

/// <summary>
/// 集市
/// </summary>
[Serializable]
public class V_Market : ViewBase
{
    /// <summary>
    /// 市场系统：类型按钮底图
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV[] Type_button_trans_uv;

    /// <summary>
    /// Text labels for the type buttons. Other code is expected to pair each entry with the
    /// background image at the same index in Type_button_trans_uv.
    /// </summary>
    public TextMesh[] Type_button_trans_txt;

    /// <summary>
    /// 上下滑动的拖拽块
    /// </summary>
    public GameObject Page_drag_Obj;

    /// <summary>
    /// 上下滑动的拖拽块
    /// </summary>
    public PageDrag Page_drag;

    /// <summary>
    /// 道具超过7个时 拖拽条
    /// </summary>
    public GatherHero_Scroll_Bar Page_Drag_Bar_V;

    /// <summary>
    /// Anchor point for placing market entries. The entries themselves are built by other code.
    /// </summary>
    public GameObject StartPoint;

    public GameObject MarketGameObj;

    /// <summary>
    /// Overrides Awake only to keep ViewBase's own Awake running. Extra setup for this screen
    /// belongs after the base call.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
