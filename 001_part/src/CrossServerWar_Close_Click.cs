/*
 * On release, posts On_CrossServerWarMyRewardShowHide with EventThingsName set to hide, so its
 * listeners receive the hide action.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class CrossServerWar_Close_Click : MonoBehaviour
{
	private Hashtable ev = null;

	public virtual void on_release()
	{
		ev = new Hashtable();
		ev["EventThingsName"] = "hide";
		NotificationCenter.DefaultCenter().PostNotification(this, "On_CrossServerWarMyRewardShowHide", ev);
	}
}
