/*
 * Has no fields of its own, and Awake just runs the base Awake.
 */
using System;
using UnityEngine;

/// <summary>
/// 三界飞升效果展示界面
/// </summary>
[Serializable]
public class V_ShowEffect: ViewBase
{
    public override void Awake()
    {
        base.Awake();
    }
}
