using System;
using UnityEngine;

/// <summary>
/// 套装合成框界面
/// </summary>
[Serializable]
public class V_TattooBagCombine : MonoBehaviour
{
    /// <summary>
    /// 替换属性
    /// </summary>
    public TextMesh ChangeContainsText;
    /// <summary>
    /// 武魂框
    /// </summary>
    public TattooCombineObj[] Boxes;
    /// <summary>
    /// 确认按钮
    /// </summary>
    public GuiButtonWithEvent ConfirmBtn;
    /// <summary>
    /// 取消按钮
    /// </summary>
    public GuiButtonWithEvent CancelBtn;
}
