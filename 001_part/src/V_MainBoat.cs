/*
 * Holds four GameObjects, a Slip and two cloud animation transforms, and Awake only calls the
 * base.
 */
using UnityEngine;
using System;
[Serializable]
public class V_MainBoat : ViewBase
{
    public GameObject Wusuopu;
    public GameObject Namei;
    public GameObject Qiaoba;
    public GameObject Fulangqi;
    public Slip Slip_t;
    public Transform Cloud_animate;
    public Transform CloundTip_animate;

    public override void Awake()
    {
        base.Awake();
    }
}
