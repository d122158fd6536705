/*
 * Holds one item's effect, select box, buttons, icons and text meshes. The fields repeat
 * V_CheckHero's non-array fields by name, but this is a separate class, so changing one does not
 * change the other.
 */
using System;
using UnityEngine;
[Serializable]
public class V_CheckHeroItemList : ViewBase
{
    public Transform Effect;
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
