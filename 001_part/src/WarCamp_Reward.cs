using UnityEngine;
using System;

/// <summary>
/// The camp war's reward line: WarCamp's "showReward" gives it what the role's next win pays
/// ({Gold, Exp, Geste}).
/// </summary>
[Serializable]
public class WarCamp_Reward : MonoBehaviour
{
	public TextMesh RewardText;

	public virtual void showReward(object info)
	{
		RewardText.text = "每胜奖励:" + Reflect.field(info, "Gold") + "钻石 " + Reflect.field(info, "Exp") + "经验 " + Reflect.field(info, "Geste") + "功勋";
	}
}
