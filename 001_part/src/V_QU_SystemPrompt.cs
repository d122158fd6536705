/*
 * Holds a tips Animation and its colored text, and Awake only defers to the base Awake.
 */
using System;
using UnityEngine;

/// <summary>
/// 强化界面卷轴
/// </summary>
[Serializable]
public class V_QU_SystemPrompt : ViewBase
{
    public Animation TipsAni;

    public ColorTextMain ColorText;

    #region old

    public override void Awake()
    {
        base.Awake();
    }
    #endregion
}
