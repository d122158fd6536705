/*
 * Holds references to the effects, item arrays, buttons, icons and text meshes of a hero check
 * view. It has no logic of its own, and Awake only forwards to ViewBase.Awake so the base setup
 * still runs.
 */
using System;
using UnityEngine;
[Serializable]
public class V_CheckHero : ViewBase
{
    public Transform Effect;
    public Transform EffectPos;
    public GameObject CheckHero_Introduce_Page;
    /// <summary>
    /// ItemList_ain, ItemList, ItemList_eff and ItemList_eff_pos are sized separately, and nothing
    /// here keeps their lengths equal.
    /// </summary>
    public Transform[] ItemList_ain;
    public Transform[] ItemList;
    public Transform[] ItemList_eff;
    public Transform[] ItemList_eff_pos;
    public Transform SelectBox;
    public Transform RewardBtn;
    public Transform StartBtn;
    public Transform ChangeBtn;
    public Transform RewardInfoHonorIcon;
    public Transform RewardInfoMoneyIcon;
    public TextMesh CheckHero_righ_cost_gold_value;
    public TextMesh CheckHero_reward_name;
    public TextMesh CheckHero_reward_des;
    public TextMesh CheckHero_reward_geste_value;
    public TextMesh CheckHero_reward_copper_value;
    public TextMesh CheckHero_righ_button_text_value; 
    public override void Awake()
    {
        base.Awake();
    } 
}
