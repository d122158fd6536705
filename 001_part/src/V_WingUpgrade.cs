using System;
using UnityEngine;

/// <summary>
/// Wing upgrade page, read by M_WingUpgrade. Stars holds one mark per star.
/// </summary>
[Serializable]
public class V_WingUpgrade : ViewBase
{
    public GameObject FixObj;
    public Transform[] Stars;
}
