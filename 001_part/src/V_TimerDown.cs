using System;
using UnityEngine;

/// <summary>
/// Countdown view. M_TimerDown reads the three state marks.
/// </summary>
[Serializable]
public class V_TimerDown : MonoBehaviour
{
    public Transform Open_T;
    public Transform ManagementIng_T;
    public Transform ManagementEnd_T;
}
