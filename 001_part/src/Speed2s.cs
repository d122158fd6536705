using UnityEngine;
using System;

/// <summary>
/// The battle's double-speed button. isClicked is the player's choice (AnimaitonMain keeps it
/// between battles and calls CheckBtnClick on each new button); a release turns it over and asks
/// the playback to switch speed (on_SpeedFightAnimationOnOff). OnMark shows while it is on.
/// </summary>
[Serializable]
public class Speed2s : MonoBehaviour
{
	public bool isClicked = false;

	public GameObject OnMark;

	public virtual void CheckBtnClick()
	{
		if (OnMark != null)
		{
			OnMark.SetActive(isClicked);
		}
	}

	public virtual void on_release()
	{
		isClicked = !isClicked;
		CheckBtnClick();
		NotificationCenter.DefaultCenter().PostNotification(this, "on_SpeedFightAnimationOnOff");
	}
}
