/*
 * Holds three animation name strings that are serialized per instance, and Awake only calls the
 * base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_MainBoatModelAnimation : ViewBase{ 
    public string AnimationNameOne;
    public string AnimationNameTwo;
    public string AnimationNameUsual;
    public override void Awake()
    {
        base.Awake();
    }
}
