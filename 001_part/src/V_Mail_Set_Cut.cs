/*
 * Declares no fields, and Awake only forwards to ViewBase.Awake.
 */
using System;
using UnityEngine;
[Serializable]    
public class V_Mail_Set_Cut : ViewBase
{
    public override void Awake()
    {
        base.Awake();
    }
}
