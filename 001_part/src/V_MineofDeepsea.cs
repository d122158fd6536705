/*
 * Holds the deep-sea mine screen's find-one and find-ten buttons, a tip box with confirm and
 * cancel buttons, a hook, texts and an effect transform.
 */
using System;
using UnityEngine;

[Serializable]
public class V_MineofDeepsea : ViewBase
{
    public GuiButtonWithEvent FindOne;

    public GuiButtonWithEvent FindTen;

    public GuiButtonWithEvent SystemTipsSureBtn;

    public GuiButtonWithEvent SystemTipsCancelBtn;

    public GameObject ShowTipsRewardsText;

    public GameObject TodayCanFindText;

    public GameObject SystemTipsText;

    public GameObject SystemTips;

    public GameObject SystemTipsHook;

    /// <summary>
    /// 海底星球提示界面的hook
    /// </summary>
    public GuiButtonWithEvent MoneyTreeSystemTiphookbg;

    public Transform MoneyTreeEffect;
    /// <summary>
    /// Keep the base.Awake call so the base setup still runs after any setup added here.
    /// </summary>
    public override void Awake()
    {
        // 在此做初始化工作
        base.Awake();
    }
}
