/*
 * Serialized references for one ranking row: rank, contents and a wrapped name.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_ChargeDartList_Text : ViewBase
{
    public TextMesh ChargeDartList_Rank;
    public TextMesh ChargeDartList_Contents;
    public TextWarp ChargeDartList_Name;
    public override void Awake()
    {
        base.Awake();
    }
}
