/*
 * Hides the loading background by deactivating the LoadingBg entry in the viewer's HashMap.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class M_Loading : MonoBehaviour
{
	public V_Loading Viewer;
	public NotificationCenter Msger;

	public M_Loading()
	{
	}

	public virtual void HideLoadingBg()
	{
		this.Viewer.HashMap["LoadingBg"].GameObj.SetActive(false);
	}
}
