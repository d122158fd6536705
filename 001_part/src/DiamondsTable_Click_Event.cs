/*
 * Turns a release on a diamonds-table button into notification-center messages. on_release chooses
 * the event's node, source, name and parameter from ClickName and posts the result as
 * main_on_event. Some buttons post extra notifications first: a turn start for Turn or Hide, and
 * for Hide also a camera switch built by openSHMain. The id sent with CheckInfo must be stored
 * through set_id before the release.
 */
using System;
using haxe.root;
[System.SerializableAttribute()]
public class DiamondsTable_Click_Event : UnityEngine.MonoBehaviour
{
	public DiamondsTable_Click_Event()
	{
	}
	
	public UnityEngine.Transform Parent_T;
	
	public string ClickName;
	
	public UnityEngine.Transform shield_15;
	
	/// <summary>
	/// Parameter posted with a CheckInfo click; it stays null until set_id is called.
	/// </summary>
	private string sendId;
	
	/// <summary>
	/// Stored and returned through set_Index and get_Index; on_release does not read it.
	/// </summary>
	private int index;
	
	public virtual void  on_release()
	{
		DiamondsTable_Click_Event clickEvent = this;
		// One event object is filled by whichever branch matches. A ClickName that matches none of
		// the four names still posts main_on_event, with only EventType set.
		haxe.lang.DynamicObject ev = new haxe.lang.DynamicObject();
		Reflect.setField(ev, "EventType", "click");
		if (this.ClickName == "CheckInfo")
		{
			{
				Reflect.setField(ev, "EventNode", "Market");
				Reflect.setField(ev, "EventFrom", "UIMarket");
				Reflect.setField(ev, "EventThingsName", this.ClickName);
				Reflect.setField(ev, "EventParam", this.sendId);
			}
		}
		else
		{
			if (this.ClickName == "Hide")
			{
				{
					Reflect.setField(ev, "EventNode", "DiamondsTable");
					Reflect.setField(ev, "EventFrom", "UIDiamondsTable");
					Reflect.setField(ev, "EventThingsName", this.ClickName);
					Reflect.setField(ev, "EventParam", "null");
					// For Hide, the turn notification and then the camera switch are posted before
					// the main_on_event at the end, so listeners receive them in that order.
					NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "VipTable_Start_Turn", ((System.Object) null));
					clickEvent.openSHMain();
				}
			}
			else
			{
				if (this.ClickName == "Turn")
				{
					{
						Reflect.setField(ev, "EventNode", "DiamondsTable");
						Reflect.setField(ev, "EventFrom", "UIDiamondsTable");
						Reflect.setField(ev, "EventThingsName", this.ClickName);
						Reflect.setField(ev, "EventParam", "null");
						NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "DiamondsTable_Start_Turn", ((System.Object) null));
					}
				}
				else
				{
					if (this.ClickName == "Recharge")
					{
						{
							Reflect.setField(ev, "EventNode", "Menu");
							Reflect.setField(ev, "EventFrom", "UIRecharge");
							Reflect.setField(ev, "EventThingsName", "Show");
							Reflect.setField(ev, "EventParam", "null");
							// The bool cast uses Unity's object test, so an unassigned or
							// destroyed shield is skipped; otherwise it is moved to (-1000, -1000,
							// -1000).
							if (((bool) this.shield_15))
							{
								this.shield_15.position = new UnityEngine.Vector3(- 1000, - 1000, - 1000);
							}
						}
					}
				}
			}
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
	
	public virtual int get_Index()
	{
		return this.index;
	}
	
	/// <summary>
	/// Builds a separate click event asking the main scene camera to switch to SHmain, posted under
	/// on_event_out rather than main_on_event.
	/// </summary>
	private void  openSHMain()
	{
		haxe.lang.DynamicObject ev = new haxe.lang.DynamicObject();
		Reflect.setField(ev, "EventFrom", "HxMainSenceCamera");
		Reflect.setField(ev, "EventNode", "MainSenceCamera");
		Reflect.setField(ev, "EventParam", "SHmain");
		Reflect.setField(ev, "EventType", "click");
		Reflect.setField(ev, "EventThingsName", "on_switch_cam");
		NotificationCenter.DefaultCenter().PostNotification(((UnityEngine.MonoBehaviour) this), "on_event_out", ev);
	}
	
	public virtual void  Main()
	{
	}
}
