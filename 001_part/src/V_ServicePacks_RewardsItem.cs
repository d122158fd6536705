using System;
using UnityEngine;

/// <summary>
/// 五、 服务礼包界面
/// 特殊礼包界面 （章节累计礼包）
/// </summary>
[Serializable]
public class V_ServicePacks_RewardsItem : ViewBase
{
    /// <summary>
    /// 市场系统_道具函详细_描述信息
    /// </summary>
    public TextMesh Description_Text;

    /// <summary>
    /// Only calls the base Awake. Description_Text is filled by other code.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
