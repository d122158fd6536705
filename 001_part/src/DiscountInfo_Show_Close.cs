/*
 * Holds the purchase count and unit price for the item in the discount info panel. It slides the
 * panel's parent in or out when an on_HxDiscountInfoShow notification names show or hide. The
 * observer is registered in Awake, so earlier notifications are not received.
 */
using System;
using Boo.Lang.Runtime;
using haxe.root;
[System.SerializableAttribute()]
public class DiscountInfo_Show_Close : UnityEngine.MonoBehaviour
{
	public int buyItemNums;
	
	public int buyItemPrice;
	
	public DiscountInfo_Show_Close()
	{
	}
	
	public virtual void  Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(((UnityEngine.MonoBehaviour) this), "on_HxDiscountInfoShow");
	}
	
	public virtual void  on_HxDiscountInfoShow(Notification e)
	{
		System.Object ev_type = Reflect.field(e.data, "EventThingsName");
		if (RuntimeServices.EqualityOperator(ev_type, "show"))
		{
			{
				// Show raises the click layer to 2 before moving the panel, and hide sets it back
				// to 1 afterwards; any other EventThingsName changes nothing.
				ClickLayer.NowClickLayer = 2;
				float showX = 8.986088f;
				// Only x changes: the Vector3 is copied out, edited and assigned back, because a
				// struct returned by a property cannot be edited in place.
				UnityEngine.Vector3 showPos = this.transform.parent.localPosition;
				float showValue;
				showPos.x = (showValue = showX);
				UnityEngine.Vector3 showResult;
				{
					this.transform.parent.localPosition = (showResult = showPos);
				}
			}
		}
		else
		{
			if (RuntimeServices.EqualityOperator(ev_type, "hide"))
			{
				{
					int hideX = - 10;
					UnityEngine.Vector3 hidePos = this.transform.parent.localPosition;
					float hideValue;
					hidePos.x = (hideValue = hideX);
					UnityEngine.Vector3 hideResult;
					{
						this.transform.parent.localPosition = (hideResult = hidePos);
					}
					ClickLayer.NowClickLayer = 1;
				}
			}
		}
	}
	
	public virtual void  Main()
	{
	}
}
