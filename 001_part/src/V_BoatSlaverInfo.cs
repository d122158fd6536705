/*
 * Serialized references for one slaver info box: head, marker and info transforms, plus gain,
 * time-left and name texts.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BoatSlaverInfo : ViewBase
{
    public Transform HeadMap;
    public Transform Xiaosanjiao;
    public Transform Slaver_Info;
    public TextMesh BlackShop_Slaver_Page_Up_Info_Gain_Value;
    public TextMesh BlackShop_Slaver_Page_Up_Info_Left_Time_Value;
    public TextMesh BlackShop_Slaver_Page_slaver_name;

    public override void Awake()
    {

        base.Awake();
    }
}
