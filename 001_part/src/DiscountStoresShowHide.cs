/*
 * Plays the discount shop window's show or hide animation on On_HxDiscountShopShowHide
 * notifications. Show sets the click layer to 1 at once. Hide waits for the animation's clip
 * length, then sets the click layer to 0 and destroys the parent object, which also removes this
 * component.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.root;
[System.SerializableAttribute()]
public class DiscountStoresShowHide : UnityEngine.MonoBehaviour
{
	public DiscountStoresShowHide()
	{
	}
	
	public virtual void  Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(((UnityEngine.MonoBehaviour) this), "On_HxDiscountShopShowHide");
	}
	
	public virtual System.Collections.IEnumerator On_HxDiscountShopShowHide(Notification e)
	{
		System.Object ev_type = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(ev_type, "show"))
		{
			ClickLayer.NowClickLayer = 1;
			this.animation.Play("Windows_Show");
		}
		else if (RuntimeServices.EqualityOperator(ev_type, "hide"))
		{
			{
				this.animation.Play("Windows_Hide");
				// The wait uses the animation's default clip length, read from animation.clip
				// rather than from Windows_Hide.
				yield return new UnityEngine.WaitForSeconds(this.animation.clip.length);
				ClickLayer.NowClickLayer = 0;
				UnityEngine.Object.DestroyImmediate(((UnityEngine.Object) this.transform.parent.gameObject));
			}
		}
	}
	
	public virtual void  Main()
	{
	}
}
