using System;
using UnityEngine;

/// <summary>
/// 三、 服务礼包界面
/// 特殊礼包界面 （章节累计礼包）
/// </summary>
[Serializable]
public class V_ServicePacks_Special : ViewBase
{
    /// <summary>
    /// 服务礼包左侧按钮小类别选择切换
    /// </summary>
    public GameObject[] Btn_title_bg;

    /// <summary>
    /// 服务礼包左侧按钮小类别选择切换
    /// </summary>
    public GameObject[] Btn_title_obj;

    /// <summary>
    /// 服务礼包左侧按钮小类别选择切换
    /// </summary>
    public GameObject[] Btn_title_txt_l;

    /// <summary>
    /// 服务礼包左侧按钮小类别选择切换
    /// </summary>
    public GameObject[] Btn_title_txt_d;

    /// <summary>
    /// 服务礼包左侧按钮小类别选择切换
    /// </summary>
    public GuiButtonWithEvent[] Btn_Type_button;


    /// <summary>
    /// 特殊页面的3种不同的绘制
    /// </summary>
    public GameObject[] Content_Box;


    /// <summary>
    /// Only calls the base Awake. The button arrays are matched by index with each other and with
    /// Content_Box.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
