/*
 * Holds the prompt window's cancel and recharge buttons, and Awake only calls the base Awake.
 */
using System;
using UnityEngine;


/// <summary>
/// 强化界面卷轴引导
/// </summary>
[Serializable]
public class V_QU_SystemPromptWin : ViewBase
{
    #region old
    public GuiButtonWithEvent CancelBtn;

    public GuiButtonWithEvent RechargeBtn;

    public override void Awake()
    {
        base.Awake();
    }
    #endregion
}
