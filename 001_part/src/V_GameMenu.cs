/*
 * Holds two scene-specific menu roots, each with a slip object and a Slip_Auto. It also holds the
 * menu button object, the turntable head maps and their parent, two effects and two left buttons.
 */
using System;
using UnityEngine;
[Serializable]
public class V_GameMenu : ViewBase
{
    public GameObject GameMenu_BoatScene_V;
    public GameObject GameMenu_GameScene_V;
    public Transform BoatScene_SlipObj;
    public Slip_Auto BoatScene_Slip;
    public Transform Duplicate_SlipObj;
    public Slip_Auto Duplicate_Slip;

    public GameObject GameMenu_Btn;
    
    //转盘
    public Transform[] HeroHeadMaps;
    public Transform TurnTableParent;
 
    //升级spine
    public GameObject LevelUpEffect;
    public GameObject BtnEffect;

    public GameObject BtnLeftOne;
    public GameObject BtnLeftTwo;
}
