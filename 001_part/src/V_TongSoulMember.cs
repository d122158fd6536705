using System;
using UnityEngine;

/// <summary>
/// One member row of the guild soul page, filled by M_TongPage3.
/// </summary>
[Serializable]
public class V_TongSoulMember : MonoBehaviour
{
    public TextMesh MemberNameText;
    public TextMesh MemberDutyText;
    public TextMesh MemberSoulExploitText;
}
