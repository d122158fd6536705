using System;
using UnityEngine;

/// <summary>
/// 练化资质上方的对话框
/// </summary>
[Serializable]
public class V_StrengthenCoolingPop : MonoBehaviour
{
    /// <summary>
    /// 弹出框体中间的富文本
    /// </summary>
    public ColorTextMain ColorFont;
    /// <summary>
    /// 确认按钮
    /// </summary>
    public GuiButtonWithEvent ConfirmBtn;
    /// <summary>
    /// 取消按钮
    /// </summary>
    public GuiButtonWithEvent CancelBtn;
}
