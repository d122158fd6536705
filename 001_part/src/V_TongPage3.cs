using System;
using UnityEngine;

/// <summary>
/// Guild soul page, read by M_TongPage3. MemberInfo is the member row prefab; the Pop fields are its donation popup.
/// </summary>
[Serializable]
public class V_TongPage3 : ViewBase
{
    public GuiButtonWithEvent HideBtn;
    public GuiButtonWithEvent PopConfirmBtn;
    public GuiButtonWithEvent PopCancelBtn;
    public GuiButtonWithEvent PopCheckBoxBtn;
    public PageDrag MemberPageDrag;
    public Transform MemberInfo;
    public TextMesh TotalSoulText;
    public TextMesh NextLevelNeedSoul;
    public TextMesh AddtionTitle;
    public TextMesh AddtionValue;
    public TextMesh PopTitleText;
    public TextMesh PopMoneyText;
    public TextMesh PopTimesLeftText;
    public TextMesh[] TotalAddtionEffect;
    public GameObject[] SoulBallList;
    public GameObject LeftListBox;
    public GameObject MemberInfoStartPoint;
    public GameObject PopObj;
    public GameObject PopCheckBox;
}
