/*
 * Holds one join button per camp, a close button and an Animation, and Awake only calls the base
 * Awake.
 */
using System;
using UnityEngine;


/// <summary>
/// 云泽地图阵营选择界面
/// </summary>
[Serializable]
public class V_SelectWarCamp : ViewBase
{
    /// <summary>
    /// 不同阵营的按钮
    /// </summary>
    public GuiButtonWithEvent[] SelectWarCamp_Button_Join;

    public GuiButtonWithEvent SelectWarCamp_Button_Close;

    public Animation anim;

    public override void Awake()
    {
        base.Awake();
    }

}
