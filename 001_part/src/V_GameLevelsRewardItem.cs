/*
 * Holds one reward slot's background, equipment and hero images, progress text and lock marker,
 * and Awake only calls the base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GameLevelsRewardItem : ViewBase
{
    public The_2D_Tile_Sprite_MeshUV Reward_Bg;
    public The_2D_Tile_Sprite_MeshUV Reward_Equipment;//装备

    public The_2D_Tile_Sprite_MeshUV Reward_HeroHead;//英雄
    public Transform Reward_HeroHead_t;//节点0.7,0.7,0.7

    /// <summary>
    /// The easy, normal and hard transforms are separate fields, and nothing here keeps only one of
    /// them active.
    /// </summary>
    public Transform Reward_Tf_easy;//花瓶圣杯 简单
    public Transform Reward_Tf_normal;//宝物盒子 普通
    public Transform Reward_Tf_hard;//宝物圣杯 困难
    public TextMesh RewardProgress_Text; //stars:1
    public Transform Black_kuang_lock;//已经领取过了
    public override void Awake()
    {
        base.Awake();
    }
}
