using System;
using UnityEngine;

/// <summary>
/// Toy screen, read by M_Toy. ToyItem and the three pages are prefabs.
/// </summary>
[Serializable]
public class V_Toy : ViewBase
{
    public GuiButtonWithEvent RewardsTipsConfirmBtn;
    public Transform RewardsTipsPos;
    public GameObject RewardsTips;
    public GameObject ToyItem;
    public GameObject CallHeroPage;
    public GameObject ComposeDrugPage;
    public GameObject LotteryPage;
}
