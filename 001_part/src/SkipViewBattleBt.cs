using UnityEngine;
using System;

/// <summary>
/// The battle's skip button (AnimaitonMain.SkipViewBattleBt): a release ends the playback, as its
/// last action would (UIFighter/PlayEnd: the result panel shows).
/// </summary>
[Serializable]
public class SkipViewBattleBt : MonoBehaviour
{
	public virtual void on_release()
	{
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", HxMain.evt("UIFighter", "UIFighter", "PlayEnd", null));
	}
}
