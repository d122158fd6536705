/*
 * Serialized references for the boat plunder screen: log list, drag and item start transforms,
 * three status texts, and four transform arrays for boats, ships, buttons and bottoms.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BoatPlunder : ViewBase
{
    public Transform BoatPlunder_Top_logList_content;
    public Transform BoatPlunder_Top_Drag_Back;
    public Transform Item_StartPoint;
    public TextMesh BoatPlunder_grip_evel_text;
    public TextMesh BoatPlunder_Page_Up_Info_plunder_num_Value;
    public TextMesh BoatPlunder_time_ing;

    public Transform[] Boat_T;

    public Transform[] Boat_Ship_t;

    public Transform[] Boat_btn_T;

    public Transform[] Boat_bottom_t;
    public override void Awake()
    {
        base.Awake();

    }

}
