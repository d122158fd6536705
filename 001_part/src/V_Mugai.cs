using System;
using UnityEngine;
using TNetSdk;
using ProtoBuf;
using Kernel;

/// <summary>
/// 一成中活动展示界面
/// </summary>
[Serializable]
public class V_Mugai: ViewBase
{
    /// <summary>
    /// Uses a MugaiButtonMove rather than the common ButtonMove type.
    /// </summary>
    public MugaiButtonMove ButtonMove;
    public override void Awake()
    {
        base.Awake();
    }
}
