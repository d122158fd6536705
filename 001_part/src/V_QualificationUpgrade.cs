using System;
using UnityEngine;
/// <summary>
/// 资质界面
/// </summary>
[Serializable]
public class V_QualificationUpgrade : ViewBase
{
    #region 人物属性框
    /// <summary>
    /// 当前资质
    /// </summary>
    public GameObject CurrentQValue;

    /// <summary>
    /// Shown next to CurrentQValue. Both are plain objects whose text is set by other code.
    /// </summary>
    public GameObject CurrentPValue;

    /// <summary>
    /// Tick, picture and count for the drug option. Clicking DrugBtn is expected to toggle the
    /// tick.
    /// </summary>
    public GameObject DrugTickObj;

    public GuiButtonWithEvent DrugBtn;

    public GameObject DrugPicObj;

    public GameObject DrugNumObj;

    /// <summary>
    /// The protect charm has the same trio of tick, picture and count, toggled by ProtectBtn.
    /// </summary>
    public GameObject ProtectNumObj;

    public GameObject ProtectPicObj;

    public GameObject ProtectTickObj;

    public GuiButtonWithEvent ProtectBtn;

    /// <summary>
    /// Starts the upgrade attempt. The result is shown with SucceedEffect or FailedEffect.
    /// </summary>
    public GuiButtonWithEvent UpgradeBtn;

    /// <summary>
    /// 生命潜力
    /// </summary>
    public GameObject LifeQuaValue;

    /// <summary>
    /// Bar paired with LifeQuaValue. Each quality value below has its own bar in the same way.
    /// </summary>
    public GameObject LifeBar;
    /// <summary>
    /// 攻击潜力
    /// </summary>
    public GameObject AttackQuaValue;
    /// <summary>
    /// Bar paired with AttackQuaValue.
    /// </summary>
    public GameObject AttackBar;
    /// <summary>
    /// 防御潜力
    /// </summary>
    public GameObject DefenceQuaValue;

    /// <summary>
    /// Bar paired with DefenceQuaValue.
    /// </summary>
    public GameObject DefenceBar;

    /// <summary>
    /// 速度潜力
    /// </summary>
    public GameObject SpeedQuaValue;
    /// <summary>
    /// Bar paired with SpeedQuaValue.
    /// </summary>
    public GameObject SpeedBar;

    /// <summary>
    /// 其他属性
    /// </summary>
  
    /// <summary>
    /// 生命
    /// </summary>
    public GameObject LifeValue;
    /// <summary>
    /// 攻击
    /// </summary>
    public GameObject AttackValue;
    /// <summary>
    /// 防御
    /// </summary>
    public GameObject DefenceValue;
    /// <summary>
    /// 速度
    /// </summary>
    public GameObject SpeedValue;
    /// <summary>
    /// 命中
    /// </summary>
    public GameObject AccuValue;
    /// <summary>
    /// 闪避
    /// </summary>
    public GameObject MissingValue;
    /// <summary>
    /// 暴击
    /// </summary>
    public GameObject CritValue;
    /// <summary>
    ///  破击
    /// </summary>
    public GameObject IgnoreValue;
    #endregion
    /// <summary>
    /// 武侠的点击地点，模型是2d的传3D的模型时直接用这个传3D挂模型
    /// </summary>
    public GameObject RolePos;

    /// <summary>
    /// 左下角的自适应点
    /// </summary>
    public AutoFixScreen LeftBAutoFix;

    /// <summary>
    /// 右下角的自适应点
    /// </summary>
    public AutoFixScreen RightBAutoFix;
    /// <summary>
    /// 中下角的自适应点
    /// </summary>
    public AutoFixScreen CenterBAutoFix;

    /// <summary>
    /// 资质提升药的价格
    /// </summary>
    public GameObject DrugPrice;

    /// <summary>
    /// 资质守护符的解释
    /// </summary>
    public ColorTextMain DesText;

    /// <summary>
    /// Particle effect object for this screen.
    /// </summary>
    public GameObject LiziEffect;

    /// <summary>
    /// Background boxes behind the attribute descriptions.
    /// </summary>
    public GameObject ProDesBoxBg;

    public GameObject ProDesLineBoxBg;

    /// <summary>
    /// Only one of the success and failure effects should show after an attempt.
    /// </summary>
    public GameObject SucceedEffect;

    public GameObject FailedEffect;

    /// <summary>
    /// Only calls the base Awake.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }


}
