/*
 * Holds one item Transform, and Awake only calls ViewBase.Awake.
 */
using System;
using UnityEngine;
[Serializable]
public class V_DiscountStore : ViewBase
{
    public Transform DistountItem;
    public override void Awake()
    {
        base.Awake();
    }
}
