using System;
using UnityEngine;


/// <summary>
/// 突破成功后展示的界面
/// </summary>
[Serializable]
public class V_StrengthenHero_Succeed : ViewBase
{
    /// <summary>
    /// 阳面的点击
    /// </summary>
   public GameObject P1;
    /// <summary>
    /// 阴面的点击
    /// </summary>
    public GameObject P2;

    /// <summary>
    /// 确认按钮
    /// </summary>
    public GuiButtonWithEvent ConfirmBtn;

    /// <summary>
    /// 名字
    /// </summary>
    public GameObject HeroName;
    /// <summary>
    /// 突破之前等级
    /// </summary>
    public GameObject StrengthenLevel_old;
    /// <summary>
    /// 突破之后等级
    /// </summary>
    public GameObject StrengthenLevel_result;

    /// <summary>
    /// 速度资质之前
    /// </summary>
    public GameObject SpeedQualification_old;
    /// <summary>
    /// 速度资质之后
    /// </summary>
    public GameObject SpeedQualification_result;

    /// <summary>
    /// 守护资质之前
    /// </summary>
    public GameObject DefenseQualification_old;
    /// <summary>
    /// 守护资质之后
    /// </summary>
    public GameObject DefenseQualification_result;
    /// <summary>
    /// 武将描述
    /// </summary>
    public GameObject Gatherhero_description;

    /// <summary>
    /// 阳转阴属性总数
    /// </summary>
    public GameObject AllHero_property;
    /// <summary>
    /// 阳转阴战斗力
    /// </summary>
    public GameObject AllHero_attack;

    /// <summary>
    /// 阴转阳属性下限
    /// </summary>
    public GameObject Max_property;
    /// <summary>
    /// 阴转洋战斗力
    /// </summary>
    public GameObject Max_attack;
    /// <summary>
    /// 进度条实心条
    /// </summary>
    public GameObject Property1;
    /// <summary>
    /// 进度条空心条 1阳2阴 3 4 聚
    /// </summary>
    public GameObject Property2;

    /// <summary>
    /// Only calls the base Awake. The before and after fields are pairs shown side by side.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
