/*
 * Holds a close button, five other buttons, the gold text and a select effect transform.
 */
using UnityEngine;
using System;

[Serializable]
public class V_GiftCommon : ViewBase{
    public GuiButtonWithEvent CloseBtn;
    public GuiButtonWithEvent ToyBtn;
    public GuiButtonWithEvent PropBtn;
    public GuiButtonWithEvent FirstChargeBtn;
    public GuiButtonWithEvent VipBtn;
    public GuiButtonWithEvent RechargeBtn;
    public TextMesh GoldText;
    public Transform SelectEffect;
}
