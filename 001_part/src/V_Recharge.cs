/*
 * Holds nine recharge buttons, one field per button, named btn10 through btn5000. The class has no
 * methods and handles no clicks itself.
 */
using System;
using UnityEngine;

/// <summary>
/// 充值栏界面
/// </summary>
[Serializable]
public class V_Recharge : ViewBase
{

    public GuiButtonWithEvent btn10;
    public GuiButtonWithEvent btn30;
    public GuiButtonWithEvent btn50;
    public GuiButtonWithEvent btn100;
    public GuiButtonWithEvent btn300;
    public GuiButtonWithEvent btn500;
    public GuiButtonWithEvent btn1000;
    public GuiButtonWithEvent btn2000;
    public GuiButtonWithEvent btn5000;
}
