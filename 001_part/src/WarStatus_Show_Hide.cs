/*
 * Plays the window's show or hide animation when on_WarStatus_Show_Hide notifications arrive. Show
 * sets the global click layer to 2. Hide waits for the animation clip's length, restores layer 1,
 * then destroys the whole object. Any other value does nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class WarStatus_Show_Hide : MonoBehaviour
{
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "on_WarStatus_Show_Hide");
	}

	public virtual IEnumerator on_WarStatus_Show_Hide(Notification e)
	{
		object p = e.data["EventThingsName"];
		if (RuntimeServices.EqualityOperator(p, "show"))
		{
			ClickLayer.NowClickLayer = 2;
			animation.Play("Windows_Show");
		}
		else if (RuntimeServices.EqualityOperator(p, "hide"))
		{
			animation.Play("Windows_Hide");
			yield return new WaitForSeconds(animation.clip.length);
			ClickLayer.NowClickLayer = 1;
			UnityEngine.Object.DestroyImmediate(transform.gameObject);
		}
	}
}
