/*
 * Moves its view to z 0, plays a one-shot failure animation, then destroys the view's GameObject
 * and its own.
 */
using System;
using UnityEngine;

[Serializable]
public class M_DeifyFail : MonoBehaviour
{
	public V_DeifyFail Viewer;

	public NotificationCenter Msger;

	public M_DeifyFail()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void AnimaPlay()
	{
		int num;
		num = 0;
		Vector3 localPosition;
		localPosition = ((Component)Viewer).transform.localPosition;
		float z;
		localPosition.z = z = num;
		Vector3 localPosition2;
		((Component)Viewer).transform.localPosition = localPosition2 = localPosition;
		((Component)Viewer._trans).animation.Play();
		// Hide runs 0.1 s after the clip's length; for example, a 1.5 s clip destroys both objects
		// at 1.6 s.
		Invoke("Hide", ((Component)Viewer._trans).animation.clip.length + 0.1f);
	}

	private void Hide()
	{
		UnityEngine.Object.DestroyObject(((Component)Viewer).gameObject);
		UnityEngine.Object.DestroyObject(this.gameObject);
	}
}
