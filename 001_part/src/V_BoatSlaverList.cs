/*
 * Serialized references for the slaver list: start, end and item start transforms, a drag bar, a
 * tips text, a Slip and the list parent.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BoatSlaverList : ViewBase
{
    public Transform SlaverItem_Start;
    public Transform SlaverItem_End;
    public Transform SlaverItem_StartPoint;
    public Transform Page_Drag_Bar;

    public TextMesh Tips_text;

    public Slip SlaverItem_Drag_back_T;

    public Transform List_partent;
    public override void Awake()
    {
        base.Awake();
    }
}
