/*
 * Holds one transform for the failed-strengthen view, and Awake calls the base Awake.
 */
using System;
using UnityEngine;


[Serializable]
public class V_StrengthenFail : ViewBase
{

    public Transform _trans;

    public override void Awake()
    {
        // 在此做初始化工作
        base.Awake();
    }
}
