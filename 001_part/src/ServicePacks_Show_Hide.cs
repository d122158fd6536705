/*
 * Opens or closes a popup window when a notification arrives. Awake subscribes to
 * "on_HxServicePacksShowClose", and the handler reads the EventThingsName field from the
 * notification data. "Show" sets ClickLayer.NowClickLayer to 1 and plays the show animation.
 * "Hide" plays the hide animation, then resets the layer to 0 and destroys the parent object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class ServicePacks_Show_Hide : MonoBehaviour
{
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxServicePacksShowClose");
	}

	public virtual IEnumerator on_HxServicePacksShowClose(Notification e)
	{
		object EventThingsName = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(EventThingsName, "Show"))
		{
			ClickLayer.NowClickLayer = 1;
			animation.Play("Windows_Show");
		}
		else if (RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
		{
			animation.Play("Windows_Hide");
			// The wait lasts as long as the hide clip, so the layer reset and the destroy happen
			// only after the window has finished animating out.
			yield return new WaitForSeconds(animation["Windows_Hide"].clip.length);
			ClickLayer.NowClickLayer = 0;
			UnityEngine.Object.DestroyImmediate(transform.parent.gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
