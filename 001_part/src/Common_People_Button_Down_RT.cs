/*
 * Drives one hero-portrait button in a row of such buttons, all linked through the shared
 * NotificationCenter. people_property_set_name_show fills the button from a boxed argument array
 * and enables it only for an unlocked, non-blank slot. A selected slot then posts
 * people_property_headmap_clicked, which every button receives to show or hide its own
 * People_Property_select renderer. A press, or a people_property_headmap_clicked_send_msg
 * notification, carries a 1-based index, and only the button whose MyIndex matches posts a
 * main_on_event click whose fields depend on menu_f.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class Common_People_Button_Down_RT : MonoBehaviour
{
	public int MyIndex;

	/// <summary>
	/// Chooses the EventNode, EventFrom and EventThingsName of the posted click; 1 to 6 each have a
	/// set, and any other value posts only EventType and EventParam.
	/// </summary>
	private int menu_f;

	private Common_Param_function Common_def;

	private Transform SeletedObj;

	/// <summary>
	/// Gates both click handlers; the fill method sets it true for an unlocked non-blank slot, and
	/// set_btn_enable can set it from outside.
	/// </summary>
	private bool BtnEnable;

	public Common_People_Button_Down_RT()
	{
	}

	public virtual void Awake()
	{
		// Both notifications reach every registered button, so each handler filters by MyIndex
		// itself.
		NotificationCenter.DefaultCenter().AddObserver(this, "people_property_headmap_clicked");
		NotificationCenter.DefaultCenter().AddObserver(this, "people_property_headmap_clicked_send_msg");
		Common_def = (Common_Param_function)GameObject.FindGameObjectWithTag("Common").GetComponent("Common_Param_function");
		SeletedObj = transform.Find("People_Property_select");
	}

	public virtual void set_btn_enable(bool _enable)
	{
		BtnEnable = _enable;
	}

	public virtual void set_menu_f(int _num)
	{
		menu_f = _num;
	}

	public virtual void on_release()
	{
		// Converts the 0-based MyIndex to the 1-based form the shared handler expects: MyIndex 2
		// sends 3, which passes the 3 - 1 == 2 check and is posted as EventParam 3.
		_people_property_headmap_clicked_send_msg(MyIndex + 1);
	}

	public virtual void people_property_headmap_clicked_send_msg(Notification e)
	{
		int num = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(e.data);
		_people_property_headmap_clicked_send_msg(num);
	}

	private void _people_property_headmap_clicked_send_msg(int _num)
	{
		if (!BtnEnable)
		{
			return;
		}
		if (_num - 1 == MyIndex)
		{
			DynamicObject dynamicObject = new DynamicObject();
			Reflect.setField(dynamicObject, "EventType", "click");
			if (menu_f == 1)
			{
				Reflect.setField(dynamicObject, "EventNode", "PeopleProperty");
				Reflect.setField(dynamicObject, "EventFrom", "UIPeoplePropertyPeople");
				Reflect.setField(dynamicObject, "EventThingsName", "Left_click");
			}
			else if (menu_f == 2)
			{
				Reflect.setField(dynamicObject, "EventNode", "BagFrame");
				Reflect.setField(dynamicObject, "EventFrom", "UIBagFramePeople");
				Reflect.setField(dynamicObject, "EventThingsName", "Left_click");
			}
			else if (menu_f == 3)
			{
				Reflect.setField(dynamicObject, "EventNode", "StrengthenFrame");
				Reflect.setField(dynamicObject, "EventFrom", "UIStrengthenFramePeople");
				Reflect.setField(dynamicObject, "EventThingsName", "Left_click");
			}
			else if (menu_f == 4)
			{
				Reflect.setField(dynamicObject, "EventNode", "CheckEquip");
				Reflect.setField(dynamicObject, "EventFrom", "UICheckEquipPeople");
				Reflect.setField(dynamicObject, "EventThingsName", "Left_click");
			}
			else if (menu_f == 5)
			{
				Reflect.setField(dynamicObject, "EventNode", "TattooPack");
				Reflect.setField(dynamicObject, "EventFrom", "UITattooFramePeople");
				Reflect.setField(dynamicObject, "EventThingsName", "Left_click");
			}
			else if (menu_f == 6)
			{
				Reflect.setField(dynamicObject, "EventNode", "GemPanel");
				Reflect.setField(dynamicObject, "EventFrom", "UIGemPanel");
				Reflect.setField(dynamicObject, "EventThingsName", "HeroClick");
			}
			Reflect.setField(dynamicObject, "EventParam", _num);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
		}
	}

	public virtual void people_property_headmap_clicked(Notification e)
	{
		int num = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(e.data);
		if (BtnEnable)
		{
			// Unlike the send_msg path, this compares 0-based, because the fill method posts its
			// raw Index.
			if (MyIndex == num)
			{
				SeletedObj.renderer.enabled = true;
			}
			else
			{
				SeletedObj.renderer.enabled = false;
			}
		}
	}

	/// <summary>
	/// _data must hold seven boxed values in the order index, x, y, selected, strengthen level,
	/// unlocked, blank.
	/// </summary>
	public virtual void people_property_set_name_show(object[] _data)
	{
		int index = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(_data[0]);
		int _x = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(_data[1]);
		int _y = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(_data[2]);
		bool selected = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(_data[3]);
		int strengthenLv = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(_data[4]);
		bool isUnlock = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(_data[5]);
		bool isBlank = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(_data[6]);
		_people_property_set_name_show(index, _x, _y, selected, strengthenLv, isUnlock, isBlank);
	}

	private void _people_property_set_name_show(int Index, int _x, int _y, bool Selected, int StrengthenLv, bool IsUnlock, bool IsBlank)
	{
		if (MyIndex == Index)
		{
			Transform lockObj = this.transform.Find("People_Property_lock");
			// The else branch always returns: a locked slot shows its lock sprite and an unlocked
			// blank slot shows nothing, so only unlocked non-blank slots reach the head drawing
			// below.
			if (IsUnlock && !IsBlank)
			{
				BtnEnable = true;
			}
			else
			{
				if (!IsUnlock)
				{
					lockObj.renderer.enabled = true;
					return;
				}
				if (IsBlank)
				{
					return;
				}
			}
			Transform heroHead = this.transform.Find("People_Property_HeroHead");
			Transform strengthenLabel = this.transform.Find("People_Property_Strengthen_Lv");
			heroHead.renderer.enabled = true;
			The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(heroHead.gameObject, _x, _y);
			// The label reads "+" plus the level, e.g. 3 gives "+3"; zero or below leaves the
			// label as it was.
			if (StrengthenLv > 0)
			{
				strengthenLabel.renderer.enabled = true;
				(strengthenLabel.GetComponent(typeof(TextMesh)) as TextMesh).text = Boo.Lang.Runtime.RuntimeServices.op_Addition("+", StrengthenLv.ToString());
			}
			if (Selected)
			{
				SeletedObj.renderer.enabled = true;
				// Posting to all buttons lets each one switch its own selection renderer, so the
				// newly selected one is shown and the others hidden.
				NotificationCenter.DefaultCenter().PostNotification(this, "people_property_headmap_clicked", Index);
			}
		}
	}

	public virtual void Main()
	{
	}
}
