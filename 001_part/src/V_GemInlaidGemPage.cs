/*
 * Holds one drag object, and Awake only calls ViewBase.Awake.
 */
using UnityEngine;
using System;

[Serializable]
public class V_GemInlaidGemPage : ViewBase
{
    public GameObject DragObj;
    public override void Awake()
    {
        base.Awake();
    }
}
