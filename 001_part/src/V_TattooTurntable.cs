using System;
using UnityEngine;

/// <summary>
/// 武魂转盘
/// </summary>
[Serializable]
public class V_TattooTurntable : MonoBehaviour
{
    //武魂包
    /// <summary>
    /// 武魂转盘隐藏按钮
    /// </summary>
    public GuiButtonWithEvent HideBtn;
    /// <summary>
    /// 武魂转盘转动按钮
    /// </summary>
    public GuiButtonWithEvent TurnBtn;
    /// <summary>
    /// 武魂转盘类型转换按钮 左
    /// </summary>
    public GuiButtonWithEvent LeftTypeBtn;
    /// <summary>
    /// 武魂转盘类型转换按钮 右
    /// </summary>
    public GuiButtonWithEvent RightTypeBtn;
    /// <summary>
    /// 武魂转盘面板武魂包按钮
    /// </summary>
    public GuiButtonWithEvent TattooBagBtn;
    /// <summary>
    /// 武魂转盘面板武魂商城按钮
    /// </summary>
    public GuiButtonWithEvent TattooStoreBtn;
    /// <summary>
    /// 武魂转盘面板选择 1次
    /// </summary>
    public GuiButtonWithEvent FiveTimesBtn;
    /// <summary>
    /// 武魂转盘面板选择 5次
    /// </summary>
    public GuiButtonWithEvent TenTimesBtn;
    /// <summary>
    /// 武魂转盘面板选择 10次
    /// </summary>
    public GuiButtonWithEvent FiftyTimesBtn;
    /// <summary>
    /// 武魂转盘转动按钮的文字
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV TurnBtnSpriteMeshUV;
    /// <summary>
    /// 武魂转盘1 5 10 按钮的选中时的框
    /// </summary>
    public Transform[] TimesBtnSelectedObj;
    /// <summary>
    /// 武魂转盘当前金币数量
    /// </summary>
    public TextMesh GoldText;
    /// <summary>
    /// 武魂转盘当前铜钱数量
    /// </summary>
    public TextMesh CopperText;
    /// <summary>
    /// 武魂转盘当前积分数量
    /// </summary>
    public ColorTextMain OwnScoresColorFont;
    /// <summary>
    /// 武魂转盘当前双倍奖励
    /// </summary>
    public Transform DoubleAwardObj;
    /// <summary>
    /// 武魂转盘进行转动时出现的提示
    /// </summary>
    public ColorTextMain RouletteTipsColorFont;
    /// <summary>
    /// 武魂转盘进行转动时若金币不足出现的提示
    /// </summary>
    public ColorTextMain CostMoneyColorFont;
    /// <summary>
    /// 武魂转盘所有武魂
    /// </summary>
    public TattooTurnItemObj[] AllTattoo;
    /// <summary>
    /// 神符10连抽特效
    /// </summary>
    public GameObject FuwenEffectObj;
    /// <summary>
    /// 正在转动隐藏按钮
    /// </summary>
    public Transform TurnningNowBtnObj;
    /// <summary>
    /// 正在转动隐藏按钮
    /// </summary>
    public GuiButtonWithEvent TurnningNowBtn;
    /// <summary>
    /// 武魂转盘选中武魂显示框
    /// </summary>
    public Transform TattooTurnSelect;
    /// <summary>
    /// 武魂转盘移动武魂
    /// </summary>
    public Transform TattooMoveObj;
    /// <summary>
    /// 武魂转盘移动武魂的图
    /// </summary>
    public The_2D_Tile_Sprite_MeshUV TattooMoveSpriteMeshUV;
    /// <summary>
    /// Tween that moves TattooMoveObj.
    /// </summary>
    public UnityTween TattooMoveUnityTween;
    /// <summary>
    /// 获得多件武魂
    /// </summary>
    public Transform TattooGetManyPopObj;
    /// <summary>
    /// 获得多件武魂的数量
    /// </summary>
    public ColorTextMain TattooGetManyPopColorFont;
    /// <summary>
    /// 获得多件武魂的关闭按钮
    /// </summary>
    public GuiButtonWithEvent TattooGetManyPopHideBtn;
}
