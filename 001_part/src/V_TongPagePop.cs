using System;
using UnityEngine;

/// <summary>
/// Guild page text popup, read by M_TongPagePop.
/// </summary>
[Serializable]
public class V_TongPagePop : ViewBase
{
    public ColorTextMain ColorText;
}
