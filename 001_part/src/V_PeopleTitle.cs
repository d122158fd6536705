/*
 * Holds the title screen's tab buttons, title objects, role position, description item, confirm
 * and close buttons, scroll area and a screen-fit point.
 */
using System;
using UnityEngine;


// 称号
[Serializable]
public class V_PeopleTitle : ViewBase
{
    #region old
    public GuiButtonWithEvent MyTitleBtn;

    public GuiButtonWithEvent TotalTitleBtn;

    public GameObject[] TitleList;

    public GameObject RolePos;

    public GameObject DescItem;

    public GuiButtonWithEvent ConfirmBtn;
    public GuiButtonWithEvent CloseBtn;

    public Slip Slip;

    public AutoFixScreen RightFixScreen;
    #endregion

    public override void Awake()
    {
        base.Awake();
    }
}
