using System;
using UnityEngine;

/// <summary>
/// M_WingBtn reads this view only through HashMap.
/// </summary>
[Serializable]
public class V_WingBtn : ViewBase
{
}
