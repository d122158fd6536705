/*
 * Declares no fields, and Awake only calls ViewBase.Awake.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;
[Serializable]
public class V_DanSoul : ViewBase
{
    public override void Awake()
    {
        base.Awake();
    }
}
