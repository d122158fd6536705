/*
 * Serialized references for one player row at the bottom of the boat plunder screen: fight, name
 * and reward texts and a head transform.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BoatPlunderButtom : ViewBase
{
    
    public TextMesh BoatPlunder_Bottom_PlayerList_fight_text;
    public Transform BoatPlunder_Bottom_PlayerList_Head;
    public TextMesh BoatPlunder_Bottom_PlayerList_name_text;
    public TextMesh BoatPlunder_Bottom_PlayerList_reward_text;
    public override void Awake()
    {
        base.Awake();
    }

}
