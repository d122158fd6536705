/*
 * When a mask_screen_set_all_shield_open notification carries this object's name as its data,
 * calls dynamic_set_mask on the object's components through SendMessage.
 */
using UnityEngine;
using System;

[System.Serializable]
public class MaskScreenShieldFixUp : MonoBehaviour
{
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "mask_screen_set_all_shield_open");
	}

	public virtual void mask_screen_set_all_shield_open(Notification e)
	{
		if (System.String.Equals(transform.name, e.data as string)) {
			SendMessage("dynamic_set_mask");
		}
	}
}
