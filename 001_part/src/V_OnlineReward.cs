/*
 * Holds a single reward item transform, and its Awake only calls the base Awake.
 */
using System;
using UnityEngine;

/// <summary>
/// 累计登陆界面
/// </summary>
[Serializable]
public class V_OnlineReward: ViewBase
{
    public Transform rewardItem;

    public override void Awake()
    {
        base.Awake();
    }
}
