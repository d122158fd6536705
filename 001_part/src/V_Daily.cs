/*
 * Holds the daily view's list and drag objects, the task detail texts and image, and the one-key
 * tip buttons. It also keeps plain data fields for an entry's order, id, name and selection.
 */
using System;
using UnityEngine;
[Serializable]
public class V_Daily : ViewBase {
    public GameObject Empty;
    public GameObject StartPoint;
    public Slip slip_t;
    public Transform Daily_left_info_List_Drag_Back;//滑动块
    public Transform Daily_left_info_Content;//左边上表item
    public Transform Daily_one_key_tip;

    public Transform Daily_Task_Name_Text;
    public Transform Daily_Task_Description_ColorFont;
    public Transform Daily_Task_Reward_ColorFont;
    public Transform Daily_right_info_Item_pic;
    public Transform DailyTask_onekey_tip_text;
    public GameObject DailyTask_onekey_tip_sure;
    public GameObject DailyTask_onekey_tip_cancel;
    public int sortNum;
    public string DailyId;
    public string DailyName;
    /// <summary>
    /// Starts false, unless a serialized value saved on the instance replaces it.
    /// </summary>
    public bool IsSelect = false;
    public override void Awake() {
        base.Awake();
    }
}
