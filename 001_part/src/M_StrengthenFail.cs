/*
 * Plays the view's failure animation at local z 0. The clip length plus 0.1 seconds later, Hide
 * destroys the view object and this component's object.
 */
using System;
using UnityEngine;

[Serializable]
public class M_StrengthenFail : MonoBehaviour
{
	public V_StrengthenFail Viewer;

	public NotificationCenter Msger;

	public virtual void AnimaPlay()
	{
		int num = 0;
		Vector3 localPosition = Viewer.transform.localPosition;
		float z;
		localPosition.z = (z = num);
		Viewer.transform.localPosition = localPosition;
		Viewer._trans.animation.Play();
		Invoke("Hide", Viewer._trans.animation.clip.length + 0.1f);
	}

	private void Hide()
	{
		UnityEngine.Object.DestroyObject(Viewer.gameObject);
		UnityEngine.Object.DestroyObject(((Component)this).gameObject);
	}
}
