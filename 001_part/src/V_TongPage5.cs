using System;
using UnityEngine;

/// <summary>
/// Guild news page, read by M_TongPage5. ApplyItem is the join request row prefab.
/// </summary>
[Serializable]
public class V_TongPage5 : MonoBehaviour
{
    public Slip GuildMessageSlip;
    public Slip PlayerApplySlip;
    public ColorTextMain MessageText;
    public Transform ApplyItem;
    public Transform PlayerApplyStartPostion;
    public GameObject PlayerApplyCut;
}
