using System;
using UnityEngine;

/// <summary>
/// 强化之前的弹出框
/// </summary>
[Serializable]
public class V_StrengthenPop : MonoBehaviour
{
    /// <summary>
    /// 不再显示
    /// </summary>
    public GameObject DoNotShowAgainSelectedObj;
    /// <summary>
    /// 不在显示按钮
    /// </summary>
    public GuiButtonWithEvent DoNotShowAgainCheckBtn;

    /// <summary>
    /// Confirm goes ahead with the strengthen action. Cancel drops it.
    /// </summary>
    public GuiButtonWithEvent ConfirmBtn;

    /// <summary>
    /// Leaves the do-not-show choice as it is.
    /// </summary>
    public GuiButtonWithEvent CancelBtn;
}
