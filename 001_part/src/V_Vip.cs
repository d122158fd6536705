using System;
using UnityEngine;

/// <summary>
/// M_Vip reads this view only through HashMap.
/// </summary>
[Serializable]
public class V_Vip : ViewBase
{
}
