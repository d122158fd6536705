/*
 * Posts main_on_event click events for a discount shop button, based on five flags set on the
 * component. The flags are checked in a fixed order: IsSend, IsBuyPage, IsBuy, IsCheck,
 * IsRecharge. Each flag that is set posts its own event, so a button with several flags posts
 * several. The info panel scripts write ItemNums before a buy is sent.
 */
using System;
using Boo.Lang.Runtime;
using haxe.root;
[System.SerializableAttribute()]
public class DiscountStores_Click_Event : UnityEngine.MonoBehaviour
{
	public System.String ItemId;
	
	public int ItemNums;
	
	public bool IsSend;
	
	public bool IsRecharge;
	
	public bool IsBuy;
	
	public bool IsBuyPage;
	
	public bool IsCheck;
	
	/// <summary>
	/// A new object is made per release, then reused by every flag branch. Each branch overwrites
	/// the fields and posts the same reference, so a listener holding it sees the last branch's
	/// values.
	/// </summary>
	private haxe.lang.DynamicObject ev;
	
	public DiscountStores_Click_Event()
	{
	}
	
	public virtual void  on_release()
	{
		this.ev = new haxe.lang.DynamicObject();
		Reflect.setField(this.ev, "EventType", "click");
		if (this.IsSend)
		{
			{
				Reflect.setField(this.ev, "EventNode", "DiscountShop");
				Reflect.setField(this.ev, "EventFrom", "UIDiscountShop");
				Reflect.setField(this.ev, "EventParam", (System.Object) null);
				Reflect.setField(this.ev, "EventThingsName", "hide");
				NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "main_on_event", this.ev);
			}
		}
		
		if (this.IsBuyPage)
		{
			{
				Reflect.setField(this.ev, "EventNode", "DiscountShop");
				Reflect.setField(this.ev, "EventFrom", "UIDiscountShop");
				Reflect.setField(this.ev, "EventThingsName", "buyPage");
				// ItemId is sent for buyPage and showTips; it is a public field set from outside
				// this class.
				Reflect.setField(this.ev, "EventParam", this.ItemId);
				NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "main_on_event", this.ev);
			}
		}
		
		if (this.IsBuy)
		{
			{
				Reflect.setField(this.ev, "EventNode", "DiscountShop");
				Reflect.setField(this.ev, "EventFrom", "UIDiscountInfo");
				Reflect.setField(this.ev, "EventThingsName", "buy");
				// Sends the quantity chosen in the info panel, kept between 1 and 99 by the plus
				// and minus buttons.
				Reflect.setField(this.ev, "EventParam", this.ItemNums);
				NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "main_on_event", this.ev);
			}
		}
		
		if (this.IsCheck)
		{
			{
				Reflect.setField(this.ev, "EventNode", "DiscountShop");
				Reflect.setField(this.ev, "EventFrom", "UIDiscountShop");
				Reflect.setField(this.ev, "EventThingsName", "showTips");
				Reflect.setField(this.ev, "EventParam", this.ItemId);
				NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "main_on_event", this.ev);
			}
		}
		
		if (this.IsRecharge)
		{
			{
				Reflect.setField(this.ev, "EventNode", "Menu");
				Reflect.setField(this.ev, "EventFrom", "UIRecharge");
				Reflect.setField(this.ev, "EventThingsName", "Show");
				Reflect.setField(this.ev, "EventParam", (System.Object) null);
				NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "main_on_event", this.ev);
			}
		}
	}
	
	public virtual void  Main()
	{
	}
}
