/*
 * Holds the score, a star array, a skill image, the buy, done and strengthen buttons and two
 * button texts, and Awake only calls the base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GatherInfoExplain : ViewBase
{
    //英雄评分
    public Transform GatherHero_Hero_Score;//评分
    public Transform[] GatherHero_Star;//星
    public Transform GatherHero_HeroInfo_Skill_Bmp;
    //buy和完成节点
    public Transform Gather_BuyBtn;
    public Transform Gather_DoneBtn;
    public Transform Gather_StrengBtn; 
    public TextMesh HeroStrengthenBtnText_bg;
    public TextMesh HeroGatherBtnText_bg;

    public override void Awake()
    {
        base.Awake();
    }
}
