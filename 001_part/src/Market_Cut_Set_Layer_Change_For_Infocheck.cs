/*
 * Listens for "Market_Cut_Set_layer_change_for_infocheck" and passes the notification's integer
 * payload, such as the 15 posted by Market_Buy_Btn, to Role_Operation.change_layer together with
 * this object's transform.
 */
using UnityEngine;
using System;
using haxe.lang;
using Boo;
using Boo.Lang.Runtime;

[Serializable]
public class Market_Cut_Set_Layer_Change_For_Infocheck : MonoBehaviour
{
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "Market_Cut_Set_layer_change_for_infocheck");
	}
	private void Market_Cut_Set_layer_change_for_infocheck(Notification e)
	{
		Role_Operation.change_layer(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(e.data), ((UnityEngine.Component)this).transform);
	}
	public virtual void Main()
	{
	}
}
