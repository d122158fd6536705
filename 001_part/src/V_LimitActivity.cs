/*
 * Holds two parts of the view. The left button list has LeftBtnItem, a start point, a parent, a
 * Slip and the selected background. The right area has content text, a Slip, reward objects and
 * start points, a title, and reward info with its button. It derives from MonoBehaviour.
 */
using UnityEngine;
using System;
[Serializable]
public class V_LimitActivity : MonoBehaviour
{
    public Transform LeftBtnItem;
    public Transform RewardItem;
    public Transform LeftBtnStartPoint;
    public Transform LeftBtnsParentObj;
    public Slip LeftBtnsSlip;
    public Transform SelectedBtnBgObj;
    public ColorTextMain RightContentColorFont;
    public Slip RightSlip;
    public Transform RewardContentObj;
    public Transform RewardItemStartPoint;
    public Transform RightContentRewardInfo;
    public TextMesh RightContentTitileNameText;
    public Transform RightContentSlipStartPoint;
    public Transform RewardItemStartPoints;
    public ColorTextMain RewardItemInfoColorFont;
    public Transform RewardItemInfoObj;
    public GuiButtonWithEvent RewardItemInfoBtn;
} 
