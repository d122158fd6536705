/*
 * Only holds references for the guild main page; Unity fills these public fields from the prefab,
 * and any left unassigned read as null.
 */
using System;
using UnityEngine;

/// <summary>
/// Guild main page (prefab "V_TongPage"), read by M_TongPage. Page1Btn to Page6Btn open the six sub-pages.
/// </summary>
[Serializable]
public class V_Tong : ViewBase
{
    public GuiButtonWithEvent HideBtn;
    public GuiButtonWithEvent Page1Btn;
    public GuiButtonWithEvent Page2Btn;
    public GuiButtonWithEvent Page3Btn;
    public GuiButtonWithEvent Page4Btn;
    public GuiButtonWithEvent Page5Btn;
    public GuiButtonWithEvent Page6Btn;
    public GuiButtonWithEvent PageTitleLeftBtn;
    public GuiButtonWithEvent PageTitleRightBtn;
    public GameObject[] BtnSelectBg;
    public Transform BoatObj;
    public Transform TongMainPageBg;
    public GameObject TongMainPage;
    public GameObject PageInitaiton;
    public GameObject Page1Obj;
    public GameObject Camera3DObj;
    public GameObject Sea3DObj;
    public GameObject Center_T;
    public GameObject LeftTop_T;
    public GameObject RightTop;
    public GameObject loadingBg;
    /// <summary>
    /// This is a UnityTween. Each TweenPosition call starts a straight-line move from the
    /// transform's current position and replaces any move still running.
    /// </summary>
    public UnityTween PateTitleDragBackTween;
    public Slip TitleSlip;
}
