/*
 * Leaves the user-center button in place only when Bonjour.GetUserCenterBtnState returns 1;
 * otherwise Awake moves it to x 10000. Releasing it calls Bonjour.show_user_center.
 */
using System;
using UnityEngine;

[Serializable]
public class Setting_Page_UserCenter_Btn_Clicked : MonoBehaviour
{
	public Setting_Page_UserCenter_Btn_Clicked()
	{
	}
	
	public virtual void Awake()
	{
		if (Bonjour.GetUserCenterBtnState() == 1)
		{
			return;
		}
		Vector3 localPosition = transform.localPosition;
		localPosition.x = 10000f;
		transform.localPosition = localPosition;
	}
	
	public virtual void on_release()
	{
		Bonjour.show_user_center(this);
	}
	
	public virtual void Main()
	{
	}
}
