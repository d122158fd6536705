/*
 * Declares no fields and no Awake override, so it adds nothing to ViewBase.
 */
using UnityEngine;
using System;
[Serializable]
public class V_Loading : ViewBase
{
}
