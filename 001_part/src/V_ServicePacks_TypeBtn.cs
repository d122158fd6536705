using System;
using UnityEngine;

/// <summary>
/// 三、 服务礼包界面
/// 特殊礼包界面 （小类别选择切换）
/// </summary>
[Serializable]
public class V_ServicePacks_TypeBtn : ViewBase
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
    public TextMesh[] Type_button_trans_txt;

       /// <summary>
    /// 服务礼包左侧按钮小类别选择切换
    /// </summary>
    public GuiButtonWithEvent[] Btn_Type_button;

    /// <summary>
    /// Only calls the base Awake. The four arrays above share one index for each type button.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
