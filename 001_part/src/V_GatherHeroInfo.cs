/*
 * Holds one hero entry's status objects, shield and lock images, score and head, and Awake only
 * calls the base.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GatherHeroInfo : ViewBase
{
    public Transform GatherHero_status;
    public Transform GatherHero_status_Buy;
    public Transform GatherHero_status_Text;
    public Transform GatherHero_HeadBackShield;//头像的盾盾
    public Transform GatherHero_HeadBackShieldLock;//头像的锁上
    /// <summary>
    /// The stars are three fixed fields, not an array, unlike GatherHero_Star in
    /// V_GatherInfoExplain.
    /// </summary>
    public Transform GatherHero_Star1;
    public Transform GatherHero_Star2;
    public Transform GatherHero_Star3;
    public Transform GatherHero_Hero_Score;//评分
    public Transform GatherHero_HeroHead;
    public override void Awake()
    {
        base.Awake();
    }
}
