using UnityEngine;
using System;

/// <summary>
/// A wing head's drag ended (ButtonMove, {EndPos}): the inherit page's slots
/// (Wing_ItemList_On_Head_Map_Move) hear which wing (Wing_ItemList_Wing_Info) was dropped where.
/// </summary>
[Serializable]
public class Wing_ItemList_Drag_Over : MonoBehaviour {

	public virtual void on_button_drag_over(haxe.lang.DynamicObject _drag_info) {
		Wing_ItemList_Wing_Info wing = (Wing_ItemList_Wing_Info)GetComponent("Wing_ItemList_Wing_Info");
		haxe.lang.DynamicObject data = new haxe.lang.DynamicObject();
		Reflect.setField(data, "EndPos", Reflect.field(_drag_info, "EndPos"));
		Reflect.setField(data, "OrginHeroObj", this.gameObject);
		Reflect.setField(data, "WingId", wing.WingId);
		Reflect.setField(data, "WingPointX", wing.WingPointX);
		Reflect.setField(data, "WingPointY", wing.WingPointY);
		NotificationCenter.DefaultCenter().PostNotification(this, "on_drag_result_wing", data);
	}
}
