using System;
using UnityEngine;

/// <summary>
/// 一成中活动展示界面
/// </summary>
[Serializable]
public class V_Mugai: ViewBase
{
    /// <summary>
    /// Uses a BattleArrayHeadButtonMove rather than the common ButtonMove type.
    /// </summary>
    public BattleArrayHeadButtonMove ButtonMove;
    public override void Awake()
    {
        base.Awake();
    }
}
