/*
 * Holds a TextMesh array, a single TextMesh and a transform. Awake only calls the base Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class V_StrengthenSucceed : ViewBase
{
    public TextMesh[] TextClone;

    public TextMesh _text;

    public Transform _trans;

    public override void Awake()
    {
        // 在此做初始化工作
        base.Awake();
    }
}
