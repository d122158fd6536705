/*
 * Holds one list row's icon, values, name, camp objects, background variants, button and select
 * box, and derives from MonoBehaviour.
 */
using UnityEngine;
using System;
[Serializable]
public class V_FireFighting_Item : MonoBehaviour
{
    public GameObject Icon;
    public GameObject Force;
    public GameObject Belly;
    public GameObject Lv;
    public GameObject RankNum;
    public GameObject CampText;
    public GameObject CampIconN;
    public GameObject CampIconP;
    public GameObject CrownIcon;
    /// <summary>
    /// Top3Bg, NotTop3Bg and MeBg are separate objects, and nothing here makes only one of them
    /// visible.
    /// </summary>
    public GameObject Top3Bg;
    public GameObject NotTop3Bg;
    public GameObject MeBg;
    public GameObject Name; 
    public TextEffect NameBg;
    public GameObject CampGroup; 
    public GuiButtonWithEvent ItemBtn;
    public GameObject SelectBox; 
}
