/*
 * Holds the escort page's references, filled by Unity from the prefab.
 */
using System;
using UnityEngine;

/// <summary>
/// Guild escort page, read by M_TongPage6.
/// </summary>
[Serializable]
public class V_TongPage6 : MonoBehaviour
{
    /// <summary>
    /// The four buttons are GuiButtonWithEvent. TouchDispatcher raycasts GUI layers 8 and 9 and
    /// calls touch_press and touch_release on them.
    /// </summary>
    public GuiButtonWithEvent JoinBtn;
    public GuiButtonWithEvent InstructBtn;
    public GuiButtonWithEvent InstructPopBtn;
    public GuiButtonWithEvent InstructPopHideBtn;
    public ColorTextMain LeftPageColorFont;
    public ColorTextMain InstructPopColorFont;
    public Slip LeftPageSlip;
    public Slip InstructPopSlip;
    public Transform InstructPopObj;
    public TextMesh CarNameText;
    public TextMesh CarQuailtyText;
    public TextMesh CarFightingText;
    public TextMesh CarLifeText;
    public TextMesh CarLifeTimeText;
    public TextMesh CarHoldNameText;
    public TextMesh StatuText;
    public GameObject FixObj;
    public GameObject RightFixObj;
    public GameObject EnterBtnFixObj;
}
