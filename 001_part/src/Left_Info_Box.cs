/*
 * Passes timer-state data to five menu buttons. Buttons announce themselves through the
 * left_info_box_menu_button_register notification, and each is stored in a fixed slot chosen by
 * its parent's name. A later left_info_box_init notification carries a dynamic object whose Duel,
 * Online, Strengthen, Experience and BlackStore fields are sent to slots 0 to 4. A button must
 * register before init arrives, or its data for that update is lost.
 */
using UnityEngine;
using Boo.Lang;
using haxe.lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class Left_Info_Box : MonoBehaviour
{
	/// <summary>
	/// Slot order matches the field order in set_left_info_box: 0 Duel, 1 Online, 2 Strengthen, 3
	/// Experience, 4 BlackStore.
	/// </summary>
	GameObject[] FiveBoxBtnObj = new GameObject[5];

	bool AllBtnRegistered;
	/// <summary>
	/// Counts every registration call, including repeated ones and ones whose parent name matches
	/// no slot.
	/// </summary>
	int BtnRegisterNum;


	public virtual void Awake()
	{
		NotificationCenter.DefaultCenter().AddObserver((object) this, "left_info_box_init");
		NotificationCenter.DefaultCenter().AddObserver((object) this, "left_info_box_menu_button_register");
	}

	public virtual void left_info_box_init (Notification e)
	{
		object a = e.data;
		// A payload that is not already a DynamicObject is coerced through the Boo runtime before
		// it is handed on.
		this.set_left_info_box(((haxe.lang.DynamicObject)(a is haxe.lang.DynamicObject ? (a) : Boo.Lang.Runtime.RuntimeServices.Coerce(a, typeof(haxe.lang.DynamicObject)))));
	}

	void set_left_info_box (DynamicObject _info)
	{
		DynamicObject _dialogInfo = ((haxe.lang.DynamicObject)(Reflect.field(_info, "Duel") is haxe.lang.DynamicObject ? (Reflect.field(_info, "Duel")) : Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_info, "Duel"), typeof(haxe.lang.DynamicObject))));
		DynamicObject _onlineFromServerAwardInfo = ((haxe.lang.DynamicObject)(Reflect.field(_info, "Online") is haxe.lang.DynamicObject ? (Reflect.field(_info, "Online")) : Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_info, "Online"), typeof(haxe.lang.DynamicObject))));
		// Posted before any button check, so listeners of online_message_refresh_time get the
		// Online data even when slot 1 is empty or inactive.
		NotificationCenter.DefaultCenter().PostNotification(this, "online_message_refresh_time", _onlineFromServerAwardInfo);		
		DynamicObject _strengthInfo = ((haxe.lang.DynamicObject)(Reflect.field(_info, "Strengthen") is haxe.lang.DynamicObject ? (Reflect.field(_info, "Strengthen")) : Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_info, "Strengthen"), typeof(haxe.lang.DynamicObject))));
		DynamicObject _expInfo = ((haxe.lang.DynamicObject)(Reflect.field(_info, "Experience") is haxe.lang.DynamicObject ? (Reflect.field(_info, "Experience")) : Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_info, "Experience"), typeof(haxe.lang.DynamicObject))));
		DynamicObject _blackshopInfo = ((haxe.lang.DynamicObject)(Reflect.field(_info, "BlackStore") is haxe.lang.DynamicObject ? (Reflect.field(_info, "BlackStore")) : Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(_info, "BlackStore"), typeof(haxe.lang.DynamicObject))));
		// An unregistered slot is null and an inactive button is skipped, so that button's data is
		// dropped for this update.
		if(FiveBoxBtnObj[0] && FiveBoxBtnObj[0].active)
			FiveBoxBtnObj[0].SendMessage("menu_button_time_state_refresh",_dialogInfo);
		if(FiveBoxBtnObj[1] && FiveBoxBtnObj[1].active)
			FiveBoxBtnObj[1].SendMessage("menu_button_time_state_refresh",_onlineFromServerAwardInfo);
		if(FiveBoxBtnObj[2] && FiveBoxBtnObj[2].active)
			FiveBoxBtnObj[2].SendMessage("menu_button_time_state_refresh",_strengthInfo);
		if(FiveBoxBtnObj[3] && FiveBoxBtnObj[3].active)
			FiveBoxBtnObj[3].SendMessage("menu_button_time_state_refresh",_expInfo);
		if(FiveBoxBtnObj[4] && FiveBoxBtnObj[4].active)
			FiveBoxBtnObj[4].SendMessage("menu_button_time_state_refresh",_blackshopInfo);
	}

	public virtual void left_info_box_menu_button_register (Notification e)
	{
		object a = e.data;
		GameObject b = ((UnityEngine.GameObject)(a is UnityEngine.GameObject ? (a) : Boo.Lang.Runtime.RuntimeServices.Coerce(a, typeof(UnityEngine.GameObject))));
		string _name = b.transform.parent.name;
		// A second button under the same parent name overwrites the earlier one in its slot; an
		// unknown name stores nothing but is still counted below.
		if(_name == "Game_menu_v_FireFighting")		
			FiveBoxBtnObj[0] = b;
		else if(_name == "Game_menu_up_OnLinePackage")
			FiveBoxBtnObj[1] = b;
		else if(_name == "Game_menu_v_Strengthen")
			FiveBoxBtnObj[2] = b;
		else if(_name == "Game_menu_v_HangUp")
			FiveBoxBtnObj[3] = b;
		else if(_name == "Game_menu_v_BlackShop")
			FiveBoxBtnObj[4] = b;
		
		BtnRegisterNum++;

	}
}
