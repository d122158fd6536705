/*
 * Declares no fields, and its Awake only runs the base Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class V_PeopleProperty : ViewBase
{
    public override void Awake()
    {
        base.Awake();
    }
}
