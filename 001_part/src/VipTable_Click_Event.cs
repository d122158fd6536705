using System;

/// <summary>
/// A button of the VIP wheel, by ClickName: a reward picture (CheckInfo: the item's details, by
/// the sample id set_id gave), Turn (spin the wheel), Hide (close it) or Recharge (open the
/// recharge window). VipTable_Accept gives each reward picture its id and index.
/// </summary>
[System.SerializableAttribute()]
public class VipTable_Click_Event : UnityEngine.MonoBehaviour
{
	public string ClickName = "CheckInfo";
	private string sendId;
	private int index;

	public virtual void  on_release()
	{
		haxe.lang.DynamicObject ev = new haxe.lang.DynamicObject();
		Reflect.setField(ev, "EventType", "click");
		if (this.ClickName == "CheckInfo")
		{
			Reflect.setField(ev, "EventNode", "Market");
			Reflect.setField(ev, "EventFrom", "UIMarket");
			Reflect.setField(ev, "EventThingsName", this.ClickName);
			Reflect.setField(ev, "EventParam", this.sendId);
		}
		else if (this.ClickName == "Recharge")
		{
			Reflect.setField(ev, "EventNode", "Menu");
			Reflect.setField(ev, "EventFrom", "UIRecharge");
			Reflect.setField(ev, "EventThingsName", "Show");
			Reflect.setField(ev, "EventParam", null);
		}
		else
		{
			Reflect.setField(ev, "EventNode", "VipTable");
			Reflect.setField(ev, "EventFrom", "UIVipTable");
			Reflect.setField(ev, "EventThingsName", this.ClickName);
			Reflect.setField(ev, "EventParam", null);
		}
		NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "main_on_event", ev);
	}

	public virtual void  set_id(System.String _id)
	{
		this.sendId = _id;
	}

	public virtual void  set_Index(int _index)
	{
		this.index = _index;
	}
}
