/*
 * Only holds references. The three levels repeat the same set of buttons and texts under the
 * prefixes Normal_, Medium_ and Advance_, so the levels are told apart only by field name.
 */
using System;
using UnityEngine;

/// <summary>
/// Toy lottery page, read by M_ToyLottery: three draw levels, each with one and ten draw buttons.
/// </summary>
[Serializable]
public class V_ToyLottery : MonoBehaviour
{
    public GuiButtonWithEvent Normal_oneBtn;
    public GuiButtonWithEvent Normal_tenBtn;
    public GuiButtonWithEvent Medium_oneBtn;
    public GuiButtonWithEvent Medium_tenBtn;
    public GuiButtonWithEvent Advance_oneBtn;
    public GuiButtonWithEvent Advance_tenBtn;
    /// <summary>
    /// The LotteryTips fields belong together: its text, its root object and three buttons, one of
    /// which has its own object, LotteryTipsNotTips.
    /// </summary>
    public GuiButtonWithEvent LotteryTipsConfirmBtn;
    public GuiButtonWithEvent LotteryTipsCloseBtn;
    public GuiButtonWithEvent LotteryTipsNotTipsBtn;
    public TextMesh Normal_costgoldText;
    public TextMesh Normal_countText;
    public TextMesh Normal_timeText;
    public TextMesh Medium_costgoldText;
    public TextMesh Medium_countText;
    public TextMesh Medium_timeText;
    public TextMesh Advance_costgoldText;
    public TextMesh Advance_countText;
    public TextMesh Advance_timeText;
    public TextMesh LotteryTipsText;
    public GameObject LotteryTips;
    public GameObject LotteryTipsNotTips;
}
