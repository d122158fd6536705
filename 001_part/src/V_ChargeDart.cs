/*
 * Serialized references for the charge-dart page: a hit effect, a materials array, point,
 * cool-time, car life, owner and run-time texts, clean-state transforms, a progress area, boats
 * and player and rank start points, with three Slips. Awake only defers to ViewBase.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_ChargeDart : ViewBase
{
    public Transform HitEffect;

    public Material[] Materials;
    public TextMesh ChargeDart_Page_Left_Box_Bottom_text;

    public TextMesh ChargeDart_Page_Left_Top_Content_Text;

    public TextMesh ChargeDart_Page_UserToCar_Point_Text;
    public TextMesh ChargeDart_Page_UserToCar_Point_Num;

    public TextMesh ChargeDart_Page_Need_UserToCar_Point_Text;
    public TextMesh ChargeDart_Page_Need_UserToCar_Point_Num;

    public TextMesh ChargeDart_Page_Cool_Time_Clean_Text;

    public Transform NoCleanTime_T;
    public Transform CleanTip_T;

    public TextMesh ChargeDart_Page_Car_Live_Text;

    public TextMesh ChargeDart_Page_Owner_Name_txt;

    public Transform Dart_progressBar_Area;

    public TextMesh ChargeDart_Page_Car_RunTime_Leave_Text;

    public Transform boats_T;
    public Transform Player_Start_Point;
    /// <summary>
    /// Three separate Slip fields drive the all-user, car-status and own-group lists, and each has
    /// its own start point or text.
    /// </summary>
    public Slip ChargeDart_Page_AllUser_cut_bg;
    public ColorTextMain ChargeDart_Page_carStatu_cut_cut_Text;
    public Slip ChargeDart_Page_carStatu_cut_bg;
    public Transform Rank_Start_Point;
    public Slip ChargeDart_Page_MyTongPlayer_cut_bg;
    public override void Awake()
    {
        
        base.Awake();
    }
}
