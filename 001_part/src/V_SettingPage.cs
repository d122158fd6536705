/*
 * Declares no fields, and Awake only calls the base Awake for setup.
 */
using System;
using UnityEngine;

[Serializable]
public class V_SettingPage : ViewBase {
    public override void Awake()
    {
        base.Awake();
    }
}
