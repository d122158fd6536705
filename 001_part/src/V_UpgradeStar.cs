using System;
using UnityEngine;

/// <summary>
/// M_UpgradeStar reads this view only through HashMap.
/// </summary>
[Serializable]
public class V_UpgradeStar : ViewBase
{
}
