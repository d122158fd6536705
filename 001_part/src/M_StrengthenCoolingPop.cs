/*
 * Runs the cooling-time popup. Show brings the view to local z 10, SetContents displays the Des
 * text of the data, and either button hides the popup, resetting the click layer to 2. Confirm
 * first posts CoolingPopConfirm on Msger with flag false.
 */
using System;
using haxe.lang;
using UnityEngine;
using Runtime = Boo.Lang.Runtime;

[Serializable]
public class M_StrengthenCoolingPop : MonoBehaviour
{
	public V_StrengthenCoolingPop Viewer;

	public NotificationCenter Msger;

	/// <summary>
	/// Stored by Show; it starts at 1 from the constructor.
	/// </summary>
	private int type;

	public M_StrengthenCoolingPop()
	{
		type = 1;
	}

	public virtual void Start()
	{
		AddEventListeners();
	}

	public virtual void AddEventListeners()
	{
		Viewer.ConfirmBtn.AddObserver(this, "on_release");
		Viewer.CancelBtn.AddObserver(this, "on_release");
	}

	private void on_release(Notification e)
	{
		if (Runtime.RuntimeServices.EqualityOperator(Viewer.ConfirmBtn.gameObject, e.data))
		{
			DynamicObject dynamicObject = new DynamicObject();
			Reflect.setField((object)dynamicObject, "flag", false);
			Msger.PostNotification(this, "CoolingPopConfirm", dynamicObject);
			Hide();
		}
		else if (Runtime.RuntimeServices.EqualityOperator(Viewer.CancelBtn.gameObject, e.data))
		{
			Hide();
		}
	}

	public virtual void Show(int _type)
	{
		type = _type;
		int num = 10;
		Vector3 localPosition = Viewer.transform.localPosition;
		float z;
		localPosition.z = (z = num);
		Viewer.transform.localPosition = localPosition;
	}

	public virtual void Hide()
	{
		ClickLayer.NowClickLayer = 2;
		int num = -1100;
		Vector3 position = Viewer.transform.position;
		float z;
		position.z = (z = num);
		Viewer.transform.position = position;
	}

	public virtual void SetContents(object _data)
	{
		// Des is coerced to a string when it is not one before it is displayed.
		object obj = Reflect.field(_data, "Des");
		if (!(obj is string))
		{
			obj = Runtime.RuntimeServices.Coerce(obj, typeof(string));
		}
		string text = (string)obj;
		Viewer.ColorFont.change_text(text);
	}
}
