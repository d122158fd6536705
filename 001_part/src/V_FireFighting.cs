/*
 * Holds references for this screen: the player's and the enemy's values, titles and names, the
 * reward display, the close, challenge, help, info and equipment buttons, and the item group with
 * its Slip and model objects. It derives from MonoBehaviour, so none of ViewBase's Awake handling
 * applies to it.
 */
using UnityEngine;
using System;
[Serializable]
public class V_FireFighting : MonoBehaviour
{
    public GameObject MyForceValue;
    public GameObject MyForceCDValue;
    public GameObject MyNum;
    public GameObject MyBestNum;
    public GameObject ReputationReward;
    public GameObject BellyRewardValue;
    public GuiButtonWithEvent BellyRewardBtn;
    /// <summary>
    /// MyTitles and EnemyTitles are sized separately.
    /// </summary>
    public GameObject[] MyTitles;
    public GameObject[] EnemyTitles;
    public GameObject EnemyCrownIcon;
    public GameObject EnemyNum;
    public GameObject EnemyName;
    public GameObject EnemyBar;
    public GuiButtonWithEvent FightInfoBtn;
    public GuiButtonWithEvent CloseBtn;
    public GuiButtonWithEvent ChallengeBtn;
    public GuiButtonWithEvent HelpBtn;
    public GameObject ItemsGroup;
    public GameObject ModelParent;
    public Slip Slip;
    public GameObject enemyObj;
    public GameObject myRoleObj;
    public GuiButtonWithEvent CheckEquipmentBtn;
}
