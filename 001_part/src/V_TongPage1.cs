/*
 * Only stores the members page's references, which Unity fills from the prefab; the class has no
 * methods.
 */
using System;
using UnityEngine;

/// <summary>
/// Guild members page, read by M_TongPage1. The Leader buttons are on the leader's member menu.
/// </summary>
[Serializable]
public class V_TongPage1 : ViewBase
{
    /// <summary>
    /// Presses reach these GuiButtonWithEvent fields through TouchDispatcher, which calls
    /// touch_press and touch_release when the pointer hits them on a GUI layer. Listeners register
    /// through AddObserver.
    /// </summary>
    public GuiButtonWithEvent BtnWatchEquip;
    public GuiButtonWithEvent BtnKickOut;
    public GuiButtonWithEvent BtnLeaderWatchEquip;
    public GuiButtonWithEvent BtnLeaderKickOut;
    public GuiButtonWithEvent BtnLeaderGiven;
    /// <summary>
    /// Several of the buttons here are plain Transforms or GameObjects rather than
    /// GuiButtonWithEvent. If such an object has neither button component, TouchDispatcher sends it
    /// on_press, on_release or on_release_outside as messages.
    /// </summary>
    public Transform DeleteTongBtn;
    public Transform DeleteTongLockBtn;
    public Transform InviteSendNoticeBtn;
    public TextMesh DeleteTongBtnText;
    public TextMesh DeleteTongBtnText_bg;
    public TextMesh GetSalaryText;
    public TextMesh GetSalaryText_bg;
    public TextMesh InviteSendNoticeBtnText;
    public TextMesh InviteSendNoticeBtnText_bg;
    public GameObject DragObj;
    public GameObject MenuObj;
    public GameObject LeaderMenuObj;
    public GameObject MemberInfoStartPoint;
    public GameObject Self_Info_T;
    public GameObject TongNotice;
    public GameObject TongPagePop;
    public GameObject EditNoticeBtn;
    public GameObject GetSalaryBtn;
    public GameObject LeaveTongBtn;
    public GameObject LeaveTongBtnText;
}
