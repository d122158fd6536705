/*
 * On release, posts a "Hide" click event through the notification center, tagged with the
 * configurable EventFrom. When EventFrom is "UICheckDrugsoul", the object also follows position
 * broadcasts by moving its own transform. Awake registers that observer.
 */
using UnityEngine;

[System.Serializable]
public class Check_equip_Hide : MonoBehaviour
{
    private int windows_id = - 1;
    public string EventFrom = "UICheckEquipPeople";
	public virtual void  Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "check_equip_reset_dansoul_position");
    }
	public virtual void  Check_equip_Hide_id_set(int id)
	{
		this.windows_id = id;
	}
	public virtual void  on_release()
	{
		haxe.lang.DynamicObject new_event = new haxe.lang.DynamicObject();
		Reflect.setField(new_event, "EventType", "click");
		Reflect.setField(new_event, "EventNode", "CheckEquip");
		Reflect.setField(new_event, "EventFrom", EventFrom);
		Reflect.setField(new_event, "EventThingsName", "Hide");
		Reflect.setField(new_event, "EventParam", null);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", new_event);
	}
	public virtual void  check_equip_reset_dansoul_position(Notification e)
	{
		if (EventFrom.Equals("UICheckDrugsoul"))
		{
			// The notification payload must be a Vector3. Only its x and y are copied, so this
			// object keeps its own z.
			Vector3 temprotl = ((Vector3) e.data);
			float x = temprotl.x;
			Vector3 tempv_26 = transform.position;
			tempv_26.x = x;
			transform.position = tempv_26;
			float y = temprotl.y;
			Vector3 tempv_77 = transform.position;
			tempv_77.y = y;
			transform.position = tempv_77;
		}
    }
	public virtual void  Main()
	{
	}
}
