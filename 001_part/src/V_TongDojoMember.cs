using System;
using UnityEngine;

/// <summary>
/// One member row of the guild dojo, read by M_TongDojoMember.
/// </summary>
[Serializable]
public class V_TongDojoMember : ViewBase
{
    public ButtonMove GiveHelpBtnMove;
    public ButtonMove RequireHelpBtnMove;
    public TextMesh MemberNameText;
    public TextMesh MemberProgressText;
    public TextMesh MemberStateInfo;
}
