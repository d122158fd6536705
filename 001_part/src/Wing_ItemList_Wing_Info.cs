using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

/// <summary>
/// Holds a wing's id and its tile position in the sprite sheet, and tells where its head was dropped.
/// </summary>
[Serializable]
public class Wing_ItemList_Wing_Info : MonoBehaviour {

	public string WingId;

	public int WingPointX;

	public int WingPointY;

	public Wing_ItemList_Wing_Info() {
		this.WingId = string.Empty;
	}

	public virtual void Main() {
	}

	/// <summary>
	/// The head's drag ended (ButtonMove, {EndPos}): the inherit page's slots
	/// (Wing_ItemList_On_Head_Map_Move) hear which wing was dropped where.
	/// </summary>
	public virtual void on_button_drag_over(haxe.lang.DynamicObject _drag_info) {
		haxe.lang.DynamicObject data = new haxe.lang.DynamicObject();
		Reflect.setField(data, "EndPos", Reflect.field(_drag_info, "EndPos"));
		Reflect.setField(data, "OrginHeroObj", this.gameObject);
		Reflect.setField(data, "WingId", this.WingId);
		Reflect.setField(data, "WingPointX", this.WingPointX);
		Reflect.setField(data, "WingPointY", this.WingPointY);
		NotificationCenter.DefaultCenter().PostNotification(this, "on_drag_result_wing", data);
	}

}
