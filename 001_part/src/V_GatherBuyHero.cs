/*
 * Holds the head, colored text, confirm button and cancel button, and Awake only calls the base.
 */
using System;
using Object=UnityEngine.Object;
using UnityEngine;
[Serializable]
public class V_GatherBuyHero : ViewBase
{
    public Transform GatherBuyHero_Head;
    public Transform GatherBuyHero_ColorFont;
    public Transform GatherBuyHero_Button_Confirm;////按钮
    public Transform GatherBuyHero_Button_Cannel;
    public override void Awake()
    {
        base.Awake();
    }
}
