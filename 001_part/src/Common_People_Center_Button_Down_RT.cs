using UnityEngine;
using System;
using haxe.lang;

/// <summary>
/// An equipment slot of the hero panel's centre (scene version; the right-side twin is
/// Common_frame_Button_Down_RT). Common_People_Center_UI gives it the worn item's Id and the slot
/// index (-1: empty) and the menu it sits in; a click posts Center_Click with {Id, Index} to that
/// menu's node (the panel's highlight moves to the slot), a drag out posts Center_Drag.
/// </summary>
[Serializable]
public class Common_People_Center_Button_Down_RT : MonoBehaviour
{
	private DynamicObject p = null;

	private int menu_f;

	public virtual void set_Prop_param(string _id, int _index, int _menu_f)
	{
		p = new DynamicObject();
		Reflect.setField(p, "Id", _id);
		Reflect.setField(p, "Index", _index);
		menu_f = _menu_f;
	}

	/// <summary>
	/// Selects this slot when it holds the item _id; says whether it did.
	/// </summary>
	public virtual bool bag_set_item_selected_left(int _id)
	{
		int temp_int;
		if (p == null || (int)Reflect.field(p, "Index") == -1 || !int.TryParse(Reflect.field(p, "Id").ToString(), out temp_int) || temp_int != _id)
		{
			return false;
		}
		button_click_f();
		return true;
	}

	public virtual void on_button_click()
	{
		button_click_f();
	}

	public virtual void on_button_drag_over()
	{
		if (p != null && (int)Reflect.field(p, "Index") != -1)
		{
			send("Center_Drag");
		}
	}

	/// <summary>
	/// An empty slot posts nothing.
	/// </summary>
	public virtual void button_click_f()
	{
		if (p == null || (int)Reflect.field(p, "Index") == -1)
		{
			return;
		}
		for (Transform t = transform.parent; t != null; t = t.parent)
		{
			Common_People_Center_UI center = (Common_People_Center_UI)t.GetComponent("Common_People_Center_UI");
			if (center != null)
			{
				center.center_set_select((int)Reflect.field(p, "Index"));
				break;
			}
		}
		send("Center_Click");
	}

	/// <summary>
	/// The menus as Common_People_Button_Down_RT numbers them: 1 hero property, 2 bag, 3 strengthen,
	/// 4 check equipment, 5 tattoo pack, 6 gem panel.
	/// </summary>
	private void send(string _thingsName)
	{
		string[] nodes = { "PeopleProperty", "Bag", "StrengthenFrame", "CheckEquip", "TattooPack", "GemPanel" };
		string[] froms = { "UIPeoplePropertyCenter", "UIBagFrameCenter", "UIStrengthenFrameCenter", "UICheckEquipCenter", "UITattooFrameCenter", "UIGemPanelCenter" };
		if (menu_f < 1 || menu_f > 6)
		{
			return;
		}
		DynamicObject new_event = new DynamicObject();
		Reflect.setField(new_event, "EventType", "click");
		Reflect.setField(new_event, "EventNode", nodes[menu_f - 1]);
		Reflect.setField(new_event, "EventFrom", froms[menu_f - 1]);
		Reflect.setField(new_event, "EventThingsName", _thingsName);
		Reflect.setField(new_event, "EventParam", p);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", new_event);
	}
}
