using System;
using UnityEngine;

/// <summary>
/// M_TianMing reads this view only through HashMap.
/// </summary>
[Serializable]
public class V_TianMing : ViewBase
{
}
