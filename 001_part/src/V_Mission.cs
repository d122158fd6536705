/*
 * Holds the mission screen's item template, the item parent, a scroll area and a button.
 */
using System;
using UnityEngine;

/// <summary>
/// 任务界面
/// </summary>
[Serializable]
public class V_Mission: ViewBase
{
    public GameObject MissionItem;
    public Transform MissionItemParent;
    public Slip MissionSlip;
    public GuiButtonWithEvent DuplicateBtn;
}
