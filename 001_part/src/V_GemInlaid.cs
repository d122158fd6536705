/*
 * Declares no fields, and Awake only forwards to ViewBase.Awake.
 */
using UnityEngine;
using System;

[Serializable]
public class V_GemInlaid : ViewBase
{
    public override void Awake()
    {
        base.Awake();
    }
} 
