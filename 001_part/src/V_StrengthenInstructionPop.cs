using System;
using UnityEngine;

/// <summary>
/// Instruction popup: a title, colored text and one confirm button.
/// </summary>
[Serializable]
public class V_StrengthenInstructionPop : MonoBehaviour
{
    /// <summary>
    /// 标题
    /// </summary>
    public TextMesh TitleText;
    /// <summary>
    /// 描述
    /// </summary>
    public ColorTextMain ColorFont;
    /// <summary>
    /// 确认按钮
    /// </summary>
    public GuiButtonWithEvent Btn;
}
