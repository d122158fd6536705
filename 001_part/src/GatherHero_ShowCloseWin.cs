/*
 * Handles on_HxGatherHeroShowClose notifications. Show sets the click layer to 1 unless it is
 * already 3. Hide resets the layer to 0 and destroys this object's parent.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class GatherHero_ShowCloseWin : MonoBehaviour
{
	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this,"on_HxGatherHeroShowClose");
	}
	
	public virtual void on_HxGatherHeroShowClose(Notification e)
	{
		object EventThingsName = Reflect.field(e.data,"EventThingsName");
		if (RuntimeServices.EqualityOperator(EventThingsName, "Show"))
		{
			// GatherHero_ShowHeroExplain sets layer 3 while an explanation is open, so Show leaves
			// that layer in place.
			if (ClickLayer.NowClickLayer != 3)
			{
				ClickLayer.NowClickLayer = 1;
			}
		}
		else if (RuntimeServices.EqualityOperator(EventThingsName, "Hide"))
		{
			ClickLayer.NowClickLayer = 0;
			UnityEngine.Object.Destroy(transform.parent.gameObject);
		}
	}
	
	public virtual void Main()
	{
	}
}
