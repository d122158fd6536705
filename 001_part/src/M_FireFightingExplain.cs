/*
 * Help panel controller whose close button posts on_DestroyChildModel with FireFightingExplain on
 * Msger, so the owning panel destroys it.
 */
using System;
using UnityEngine;
using haxe.lang;

[Serializable]
public class M_FireFightingExplain : MonoBehaviour
{

	public V_FireFightingExplain Viewer = null;
	
	public NotificationCenter Msger = null;
	
	public  void Init () {
		Viewer.CloseBtn.AddObserver (this, "on_release");
	}
	
	public  void on_release( Notification e)
    {
		var data = e.data;
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator (data, Viewer.CloseBtn.gameObject)) {
			Msger.PostNotification (this, "on_DestroyChildModel", "FireFightingExplain");
		}
	}	
}
