/*
 * Holds one loading scene Transform and has no Awake override.
 */
using UnityEngine;
using System;

[Serializable]
public class V_MainTask : ViewBase
{
    public Transform SourceLoadingScence;
}
