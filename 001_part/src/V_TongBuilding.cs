using System;
using UnityEngine;

/// <summary>
/// One guild building. M_TongBuilding puts BuildingMaterial on the "building" HashMap entry.
/// </summary>
[Serializable]
public class V_TongBuilding : ViewBase
{
    public Material BuildingMaterial;
}
