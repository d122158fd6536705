/*
 * Serialized references for one plunder log entry: an icon transform and a colored text.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BoatPlunderLogTipsItem : ViewBase
{
    public Transform Icon;
    public ColorTextMain LogTipItem_colorText;

    public override void Awake()
    {
        base.Awake();
    }
}
