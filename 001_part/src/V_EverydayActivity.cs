/*
 * Holds a Slip, an item Transform, a group Transform and a start point, and Awake only calls the
 * base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_EverydayActivity : ViewBase
{
    public Slip slip_t;
    public Transform Activity_Item;
    public Transform Grou_T;
    public GameObject StartPoint;
    public override void Awake()
    {
        base.Awake();
    }
}
