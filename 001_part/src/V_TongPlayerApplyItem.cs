using System;
using UnityEngine;

/// <summary>
/// One join request row of the guild news page, read by M_TongPlayerApplyItem.
/// </summary>
[Serializable]
public class V_TongPlayerApplyItem : MonoBehaviour
{
    public GuiButtonWithEvent AgreenBtn;
    public GuiButtonWithEvent RefuseBtn;
    public ColorTextMain NameText;
    public TextMesh LevelText;
}
