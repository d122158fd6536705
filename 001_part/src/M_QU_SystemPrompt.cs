/*
 * Shows a text prompt, plays its "Error_Tip_Show" animation, and then, three seconds after Init,
 * destroys both the viewer object and this object through a coroutine.
 */
using System;
using System.Collections;
using UnityEngine;



[Serializable]
public class M_QU_SystemPrompt : MonoBehaviour
{
	

	public V_QU_SystemPrompt Viewer;
	public NotificationCenter Msger;
	public M_QU_SystemPrompt()
	{
	}
	public virtual void Init(string _t)
	{
		Viewer.ColorText.change_text(_t);
		Viewer.TipsAni.Play("Error_Tip_Show");
		StartCoroutine_Auto(this.myDestroy());
	}
	public virtual IEnumerator myDestroy()
	{
		// The coroutine keeps running on this component, so the destroys happen even if nothing
		// else calls in.
		yield return new WaitForSeconds(3);
		UnityEngine.Object.Destroy(Viewer.gameObject);
		UnityEngine.Object.Destroy(gameObject);
	}
}
