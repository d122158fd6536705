/*
 * Stores the dojo page's references for Unity to fill from the prefab; nothing here runs code.
 */
using System;
using UnityEngine;

/// <summary>
/// Guild dojo page, read by M_TongPage4. The Pop fields are its confirmation popup.
/// </summary>
[Serializable]
public class V_TongPage4 : ViewBase
{
    /// <summary>
    /// The popup's buttons are GuiButtonWithEvent, so a press reaches them only through
    /// TouchDispatcher's raycast on GUI layers 8 and 9.
    /// </summary>
    public GuiButtonWithEvent PopConfirmBtn;
    public GuiButtonWithEvent PopCancelBtn;
    public GuiButtonWithEvent PopCheckBoxBtn;
    public GuiButtonWithEvent TipsHideBtn;
    public PageDrag MemberPageDrag;
    public TextWarp PraiseText;
    public TextMesh EnemyNameText;
    public TextMesh DifficultyText;
    public TextMesh AddtionText;
    public TextMesh ContentText;
    public TextMesh CoolingTimeText;
    public Transform EnemyInfo;
    public Transform PageStartPos;
    public Transform TimeObj;
    public Transform TongDaojoAllPassShowObj;
    /// <summary>
    /// QualityShowObj and HelpListObj are arrays whose lengths come from the prefab, so code that
    /// indexes them has to stay within what was assigned there.
    /// </summary>
    public Transform[] QualityShowObj;
    public GameObject[] HelpListObj;
    public GameObject DojoMemeberObj;
    public GameObject HeadBmpObj;
    public GameObject Molecular1;
    public GameObject Molecular2;
    public GameObject QualityBlue;
    public GameObject QualityPurple;
    public GameObject QualityOrange;
    public GameObject QualityRed;
    public GameObject PopObj;
    public GameObject PopCheckBox;
    public GameObject PopTips;
    public GameObject TongMainPage4Left;
}
