using System;
using UnityEngine;

/// <summary>
/// One member row of the guild members page, read by M_TongPageMemberInfo.
/// </summary>
[Serializable]
public class V_TongPageMemberInfo : MonoBehaviour
{
    public ButtonMove BtnMove;
    public TextWarp TongNameWarp;
    public TextMesh LevelText;
    public TextMesh DutyText;
    public TextMesh TodayExploit;
    public TextMesh TotalExploitText;
    public TextMesh LastLoginTimeText;
    public GameObject MenuPos;
}
