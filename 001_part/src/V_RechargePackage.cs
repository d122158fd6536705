/*
 * Holds the privilege pack screen's page drag and background. It also holds picture and ButtonMove
 * arrays for the recharge, gold and golden-lotus packs, plus bottom tabs and two tip transforms.
 */
using System;
using UnityEngine;

/// <summary>
/// 特权礼包界面
/// </summary>
[Serializable]
public class V_RechargePackage : ViewBase
{
     public PageDrag PageDrag;
    public Transform bg_drag;
    public Transform[] screen_Trans;

    /// <summary>
    /// 充值礼包图
    /// </summary>
    public Transform[] RechargePackagePic;
    /// <summary>
    /// This array is separate from RechargePackagePic, and nothing here keeps the two the same
    /// length, so code that indexes both must check each one.
    /// </summary>
    public ButtonMove[] RechargePackagebtn;

     public Transform[] RecharegePackageText;
    public Transform[] RecharegePackageTextBg;

    /// <summary>
    /// 元宝礼包图
    /// </summary>
	public Transform[] GoldPackagePic;
     public ButtonMove[] GoldPackagebtn;

    /// <summary>
    /// 金莲礼包图
    /// </summary>
	public Transform[] GoldenLotusPackagePic;
     public ButtonMove[] GoldenLotusPackagebtn;

    /// <summary>
    /// 金莲礼包提示图 reward_infos
    /// </summary>
	public Transform[] ListContent_T;

     public Transform[] bottom_t;
     public Transform[] bottom_btn;
     public ButtonMove[] bottom_tbtn;
     public Transform tip_d;
     public Transform tip_t;
}
