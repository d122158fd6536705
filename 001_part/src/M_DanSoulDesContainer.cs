/*
 * Shows the tip text handed to Init and, when its close button is pressed, asks its owner over
 * Msger to destroy it.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class M_DanSoulDesContainer : MonoBehaviour
{
	public V_DanSoulDesContainer Viewer;

	public NotificationCenter Msger;

	public M_DanSoulDesContainer()
	{
	}

	/// <summary>
	/// Subscribes on_release to the close button and coerces non-string data to string before
	/// setting the text.
	/// </summary>
	public virtual void Init(object _data)
	{
		Viewer.CloseBtn.AddObserver(this, "on_release");
		ColorTextMain tipsText;
		tipsText = Viewer.TipsText;
		object obj;
		obj = _data;
		if (!(_data is string))
		{
			obj = Boo.Lang.Runtime.RuntimeServices.Coerce(obj, typeof(string));
		}
		tipsText.change_text((string)obj);
	}

	public virtual void on_release(Notification e)
	{
		object data;
		data = e.data;
		// Only the close button's GameObject triggers onDestroyChildObj.
		if (RuntimeServices.EqualityOperator(data, ((Component)Viewer.CloseBtn).gameObject))
		{
			Msger.PostNotification(this, "onDestroyChildObj", null);
		}
	}
}
