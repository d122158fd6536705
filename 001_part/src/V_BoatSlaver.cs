/*
 * Serialized references for the slaver page of the boat screen: a drag Slip, log list transforms,
 * cooling, release, status and catch texts, captured and deal-with sections, info points, a
 * release-friend button and lock and cage controls. Awake only defers to ViewBase.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BoatSlaver : ViewBase
{
    public Slip BlackShop_Slaver_Bottom_Drag_Back_T;
    public Transform LogTipsItem_StartPoint;
    public Transform BoatPlunder_Top_logList_content;

    public TextMesh BlackShop_Slaver_Page_Up_Info_Cooling_time_Value;
    public TextMesh BlackShop_Slaver_Page_Up_Info_Release_Num_Num_Value;
    public TextMesh BlackShop_Slaver_Page_Up_Info_Release_Num_Title;
    public TextMesh BlackShop_Slaver_Page_Up_Info_Status_Value;
    public TextMesh BlackShop_Slaver_Page_Up_Info_Catch_Num_Value;
    public Transform BlackShop_Slaver_Captured_Page;
    public Transform BlackShop_Slaver_dealwith;

    public Transform[] BlackShop_Slaver_infopoint;

    public Transform BoatSlaver_Center;

    public GuiButtonWithEvent BlackShop_Slaver_Page_Btn_Release_Friend;

    /// <summary>
    /// The lock transforms, lock buttons and cage buttons are three separate arrays, and nothing
    /// here checks that their lengths are equal.
    /// </summary>
    public Transform[] BlackSHop_Slaver_Lock;

    public GuiButtonWithEvent[] BlackSHop_Slaver_Lock_Btn;

    public GuiButtonWithEvent[] BlackSHop_Slaver_Cage;
    public ColorTextMain BlackShop_Slaver_dealwith_contents_text;

    public override void Awake()
    {
        
        base.Awake();
    }
}
