using System;
using UnityEngine;

/// <summary>
/// Wing screen, shared by C_Wing, C_WingCc, C_WingWing and C_WingUpgradeStars; the models read it mostly through HashMap.
/// </summary>
[Serializable]
public class V_Wing : ViewBase
{
    public GameObject FixObj;
    public GameObject WingCcCanDragobj;
}
