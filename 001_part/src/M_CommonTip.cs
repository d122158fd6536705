/*
 * Tip window controller: releasing its cancel button posts "commonTip_colse" on Msger
 * asynchronously through a coroutine.
 */
using System;
using UnityEngine;

[System.Serializable]
public class M_CommonTip : MonoBehaviour
{
    public V_CommonTip Viewer = null;
	public NotificationCenter Msger = null;
	
	public virtual void Start()
    {
        init();
    }
	
    private void init()
    {
		Viewer.CommonTip_cannel_btn.AddObserver(this, "on_release");
    }
	
	private void on_release(Notification e)
    {
		StartCoroutine(Msger.AsynPostNotification(this, "commonTip_colse", null));
	}
	
}
