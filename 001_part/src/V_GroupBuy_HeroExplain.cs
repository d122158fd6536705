/*
 * Holds the head image and the name text, plus text meshes for the occupation, quality, skill and
 * buy values and the four attribute qualities. It also holds a wrapped role list, attack bonus and
 * progress texts, a background button and the panel transform. Awake only calls the base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GroupBuy_HeroExplain : ViewBase
{
    public The_2D_Tile_Sprite_MeshUV GroupBuy_HeadBmp;
    public TextMesh HeroExplain_Text_HeroName;
    public TextMesh HeroExplain_Text_Occupation_Value;
    public TextMesh HeroExplain_Text_Quality_Value;
    public TextMesh HeroExplain_Text_Skill_Value;
    public TextMesh HeroExplain_Text_Buy_Value;
    public TextMesh HeroExplain_Text_LifeQuality_Value;
    public TextMesh HeroExplain_Text_AttackQuality_Value;
    public TextMesh HeroExplain_Text_DefenseQuality_Value;
    public TextMesh HeroExplain_Text_SpeedQuality_Value;
    /// <summary>
    /// Unlike the other texts here, this is a TextWarp, not a TextMesh.
    /// </summary>
    public TextWarp HeroExplain_Text_RoleList;
    public TextMesh HeroExplain_Text_AddAttack;
    public TextMesh HeroExplain_Text_AddAttack_Value;
    public TextMesh HeroExplain_Text_NextStarAddAttack_Value;
    public TextMesh HeroExplain_Text_Progress;
    public GuiButtonWithEvent GatherHero_HeroExplainBg;
    public Transform GroupBuy_HeroExplain;
    public override void Awake()
    {
        base.Awake();
    }
}
