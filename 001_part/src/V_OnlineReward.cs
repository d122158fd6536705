using System;
using UnityEngine;
using TNetSdk;
using ProtoBuf;
using Kernel;
using cmd_online_reward_s = ProtoBuf.cmd_online_reward_s;
using cmd_update_online_reward_s = ProtoBuf.cmd_update_online_reward_s;
using cmd_get_online_reward_c = ProtoBuf.cmd_get_online_reward_c;
using cmd_refresh_online_reward_c = ProtoBuf.cmd_refresh_online_reward_c;
using active_type = ProtoBuf.Online_reward.active_type;
using reward_state = ProtoBuf.Online_reward.reward_state;
using reward_item = ProtoBuf.reward_item;
using Item_t = ProtoBuf.Online_reward.Item_t;
using reward_data_item_t = ProtoBuf.Online_reward.reward_data_item_t;
using TNetClient = TNetSdk.TNetClient;
using OnlineReward_t = ProtoBuf.OnlineReward_t;
using strTableName;

/// <summary>
/// 累计登陆界面
/// </summary>
[Serializable]
public class V_OnlineReward: ViewBase
{
    /// <summary>
    /// Template for one reward entry. The protocol aliases above are not used by this class itself.
    /// </summary>
    public Transform rewardItem;

    /// <summary>
    /// Only forwards to ViewBase.Awake.
    /// </summary>
    public override void Awake()
    {
        base.Awake();
    }
}
