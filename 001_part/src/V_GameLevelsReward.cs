/*
 * Holds an array of reward item objects, and Awake only calls the base.
 */
using System;
using Object = UnityEngine.Object;
using UnityEngine;
[Serializable]
public class V_GameLevelsReward : ViewBase
{
    public GameObject[] RewardItem;
    public override void Awake()
    {
        base.Awake();
    }
}
