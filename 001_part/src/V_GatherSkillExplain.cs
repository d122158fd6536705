/*
 * Holds the skill list's slip object, scroll bar, background and start and end points, and Awake
 * only calls the base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GatherSkillExplain : ViewBase
{
    public Transform GatherHero_SkillExplain_Slip_Obj;
    public Transform SlipScrollBar;
    public Transform GatherHero_SkillExplain_Slip_Bg;
    public Transform GatherHero_SkillExplain_StartPoint;
    public Transform GatherHero_SkillExplain_EndPoint;

    public override void Awake()
    {
        base.Awake();
    }
}
