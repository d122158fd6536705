using UnityEngine;
using System;

/// <summary>
/// A slot of the line-up (scene version): whether a hero is placed on it and that hero's head
/// object (which carries its Battle_Array_Hero_Info), kept by Battle_Array_Set_Hero_Page.
/// </summary>
[Serializable]
public class Battle_Array_Right_Box_Equip_Hero_Info : MonoBehaviour
{
    public GameObject HeroInfo;
    public bool Is_Equiped_Hero = false;
}
