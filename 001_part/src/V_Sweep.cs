/*
 * Holds the sweep screen's NewItem transform, and Awake only calls the base Awake.
 */
using System;
using UnityEngine;

/// <summary>
/// 扫荡界面
/// </summary>
[Serializable]
public class V_Sweep: ViewBase
{
    public Transform NewItem;
    public override void Awake()
    {
        base.Awake();
    }
}
