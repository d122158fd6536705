using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using Object = UnityEngine.Object;
[System.Serializable]
public class Common_People_UI : MonoBehaviour
{
	/// <summary>
	/// Receives every SendMessage call below: the hero count, the clicked index, the model name,
	/// the wing string and the final completion message.
	/// </summary>
	public GameObject Role_Obj;
	/// <summary>
	/// Holds one transform per hero slot, and each entry must carry a Common_People_Button_Down_RT
	/// component. NameTrans[index] is read for every element of Info, so this array needs at least
	/// as many entries as Info has.
	/// </summary>
	public Transform[] NameTrans = new Transform[5];

	public Common_People_UI()
	{
		return;
	}

	public virtual void Awake()
	{
		// Registers this component so that notifications named on_HxPeoplePropertyPeople reach the
		// method of the same name below.
		NotificationCenter.DefaultCenter().AddObserver(this, "on_HxPeoplePropertyPeople");
		return;
	}

	public virtual void on_HxPeoplePropertyPeople(Notification e)
	{
		// Maps the EventNode string to the menu number passed on as num: PeopleProperty 1, Bag 2,
		// Strengthen 3, CheckEquip 4, TattooPack 5, GemPanel 6. Any other node is ignored and
		// nothing is updated.
		if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), (object)"PeopleProperty"))
		{
			object eventParam = Reflect.field(e.data, "EventParam");
			// EventParam is coerced to DynamicObject only when it is not one already, so the cast
			// on the next line works for any value the runtime can convert.
			if (!(eventParam is haxe.lang.DynamicObject)) eventParam = RuntimeServices.Coerce(eventParam, typeof(haxe.lang.DynamicObject));
			this.HxPeoplePropertyPeople_Param((haxe.lang.DynamicObject)eventParam, 1);
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), (object)"Bag"))
		{
			object eventParam = Reflect.field(e.data, "EventParam");
			if (!(eventParam is haxe.lang.DynamicObject)) eventParam = RuntimeServices.Coerce(eventParam, typeof(haxe.lang.DynamicObject));
			this.HxPeoplePropertyPeople_Param((haxe.lang.DynamicObject)eventParam, 2);
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), (object)"Strengthen"))
		{
			object eventParam = Reflect.field(e.data, "EventParam");
			if (!(eventParam is haxe.lang.DynamicObject)) eventParam = RuntimeServices.Coerce(eventParam, typeof(haxe.lang.DynamicObject));
			this.HxPeoplePropertyPeople_Param((haxe.lang.DynamicObject)eventParam, 3);
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), (object)"CheckEquip"))
		{
			object eventParam = Reflect.field(e.data, "EventParam");
			if (!(eventParam is haxe.lang.DynamicObject)) eventParam = RuntimeServices.Coerce(eventParam, typeof(haxe.lang.DynamicObject));
			this.HxPeoplePropertyPeople_Param((haxe.lang.DynamicObject)eventParam, 4);
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), (object)"TattooPack"))
		{
			object eventParam = Reflect.field(e.data, "EventParam");
			if (!(eventParam is haxe.lang.DynamicObject)) eventParam = RuntimeServices.Coerce(eventParam, typeof(haxe.lang.DynamicObject));
			this.HxPeoplePropertyPeople_Param((haxe.lang.DynamicObject)eventParam, 5);
		}
		else if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventNode"), (object)"GemPanel"))
		{
			object eventParam = Reflect.field(e.data, "EventParam");
			if (!(eventParam is haxe.lang.DynamicObject)) eventParam = RuntimeServices.Coerce(eventParam, typeof(haxe.lang.DynamicObject));
			this.HxPeoplePropertyPeople_Param((haxe.lang.DynamicObject)eventParam, 6);
		}
		return;
	}

	/// <summary>
	/// Rebuilds the hero slots from _v. It sends the hero count, fills each slot and marks the
	/// selected one, then may show a hero model and a wing, and ends with role_operation_compolete.
	/// </summary>
	public virtual void HxPeoplePropertyPeople_Param(haxe.lang.DynamicObject _v, int num)
	{
		// SelectedIndex counts from 1 while index counts from 0, so SelectedIndex 3 selects the
		// slot at index 2, and 0 selects none.
		int selectedIndex = RuntimeServices.UnboxInt32(Reflect.field(_v, "SelectedIndex"));
		object info = Reflect.field(_v, "Info");
		object infoArray = info;
		if (!(info is Array)) infoArray = RuntimeServices.Coerce(infoArray, typeof(Array));
		int heroCount = HxArray.getLength((Array)infoArray);
		// The count is sent before any slot is filled.
		Role_Obj.SendMessage("set_max_hero", heroCount);
		int index = 0;
		while (index < heroCount)
		{
			object entries = info;
			if (!(info is Array)) entries = RuntimeServices.Coerce(entries, typeof(Array));
			object entry = HxArray.getChildByIndex((Array)entries, index);
			if (!(entry is haxe.lang.DynamicObject)) entry = RuntimeServices.Coerce(entry, typeof(haxe.lang.DynamicObject));
			haxe.lang.DynamicObject dynamicObject = (haxe.lang.DynamicObject)entry;
			// These defaults stand for locked slots and for unlocked slots whose IsBlank is true:
			// level and head map 0, empty name and quality.
			int strengthenLevel = 0;
			bool show = false;
			int headMapX = 0;
			int headMapY = 0;
			bool stars = false;
			bool isUnlock = RuntimeServices.UnboxBoolean(Reflect.field(dynamicObject, "IsUnlock"));
			string name = string.Empty;
			string qualityName = string.Empty;
			if (isUnlock)
			{
				stars = RuntimeServices.UnboxBoolean(Reflect.field(dynamicObject, "IsBlank"));
				if (!stars)
				{
					strengthenLevel = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "StrengthenLevel"));
					headMapX = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "HeadMapX"));
					headMapY = RuntimeServices.UnboxInt32(Reflect.field(dynamicObject, "HeadMapY"));
					object nameValue = Reflect.field(dynamicObject, "Name");
					// A null Name leaves name empty, while Quality has no null check and is
					// coerced directly.
					if (!RuntimeServices.EqualityOperator(nameValue, null))
					{
						if (!(nameValue is string)) nameValue = RuntimeServices.Coerce(nameValue, typeof(string));
						name = (string)nameValue;
					}
					object qualityValue = Reflect.field(dynamicObject, "Quality");
					if (!(qualityValue is string)) qualityValue = RuntimeServices.Coerce(qualityValue, typeof(string));
					qualityName = (string)qualityValue;
				}
			}
			// The slot parameters, in order, are index, head map X, head map Y, selected flag,
			// strengthen level, unlock flag and the IsBlank value. Element 3 is filled by the
			// branch below.
			object[] nameShowParams = new object[7];
			nameShowParams[0] = index;
			nameShowParams[1] = headMapX;
			nameShowParams[2] = headMapY;
			nameShowParams[4] = strengthenLevel;
			nameShowParams[5] = isUnlock;
			nameShowParams[6] = stars;
			object[] showParams = nameShowParams;
			if (index + 1 != selectedIndex)
			{
				showParams[3] = false;
			}
			else
			{
				showParams[3] = true;
				// Only the selected slot sends its index to Role_Obj and posts its name and
				// quality to the bag page.
				Role_Obj.SendMessage("set_clicked_id", index);
				NotificationCenter.DefaultCenter().PostNotification(this, "bag_page_show_role_name", name);
				NotificationCenter.DefaultCenter().PostNotification(this, "bag_page_show_role_name_quality", qualityName);
			}
			Common_People_Button_Down_RT common_People_Button_Down_RT = (Common_People_Button_Down_RT)((Component)NameTrans[index]).GetComponent(typeof(Common_People_Button_Down_RT));
			// Every slot gets the same num, the menu number chosen from EventNode.
			common_People_Button_Down_RT.set_menu_f(num);
			common_People_Button_Down_RT.people_property_set_name_show(showParams);
			index++;
		}
		// The hero model and the wing are each optional, switched by ShowHero and ShowWing.
		if (RuntimeServices.UnboxBoolean(Reflect.field(_v, "ShowHero")))
		{
			object modeName = Reflect.field(_v, "ModeName");
			if (!(modeName is string)) modeName = RuntimeServices.Coerce(modeName, typeof(string));
			string heroModeName = (string)modeName;
			Role_Obj.SendMessage("new_role_come", heroModeName);
		}
		if (RuntimeServices.UnboxBoolean(Reflect.field(_v, "ShowWing")))
		{
			int wingId = RuntimeServices.UnboxInt32(Reflect.field(_v, "WingId"));
			object wingTexture = Reflect.field(_v, "WingTexturename");
			if (!(wingTexture is string)) wingTexture = RuntimeServices.Coerce(wingTexture, typeof(string));
			string wingTextureName = (string)wingTexture;
			// Id and texture name are joined by a bar, so WingId 12 with WingTexturename "w_a"
			// gives "12|w_a".
			Role_Obj.SendMessage("role_wing_show", RuntimeServices.op_Addition(RuntimeServices.op_Addition(wingId.ToString(), "|"), wingTextureName));
		}
		// Sent whatever the ShowHero and ShowWing flags were, after every slot and any model or
		// wing message.
		Role_Obj.SendMessage("role_operation_compolete");
		return;
	}

	public virtual void Main()
	{
		return;
	}
}
