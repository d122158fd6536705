using System;
using UnityEngine;

/// <summary>
/// 属性界面-技能界面-tips 技能名字
/// </summary>
[Serializable]
public class V_PeoplePropertySkillTips: ViewBase
{
    /// <summary>
    /// 属性界面-技能界面-tips 技能名字
    /// </summary>
    public GameObject SkillName;
    /// <summary>
    /// 属性界面-技能界面-tips 技能描述
    /// </summary>
    public GameObject SkillDes;

    /// <summary>
    /// 属性界面-技能界面-tips 技能吧背景
    /// </summary>
    public GameObject SkillPic;
    
}
