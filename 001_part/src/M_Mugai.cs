/*
 * Links one draggable button to the hero assigned to slot mugaiId. Init stores the id and
 * subscribes; on_MugaiInfoUpdate and on_MugaiState ignore notifications carrying other ids. A
 * finished drag is forwarded on Msger as "DragLogicR" with the current heroId and the end
 * position.
 */
using UnityEngine;

public class M_Mugai : MonoBehaviour
{
	public V_Mugai Viewer;
	public NotificationCenter Msger;
	private string heroId;
	private int mugaiId;
	private bool state;
	public virtual void  Init (int _id){
		this.Viewer.ButtonMove.AddObserver (this, "on_button_drag_over");
		this.Msger.AddObserver (this, "on_MugaiInfoUpdate");
		this.Msger.AddObserver (this, "on_MugaiState");
		this.mugaiId = _id;
	}
	
	public virtual void  on_button_drag_over (Notification e){
		object DragRet = e.data;
		object EndPosition = Reflect.field (DragRet, "EndPos");
		object data = new haxe.lang.DynamicObject();
		Reflect.setField (data, "HeroId", this.heroId);
		Reflect.setField (data, "EndPos", EndPosition);
		this.Msger.PostNotification (this, "DragLogicR", data);
	}
	
	public virtual void  on_MugaiInfoUpdate (Notification e){
		object info = e.data;
		object theId = Reflect.field (info, "MugaiId");
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator (theId, this.mugaiId)) {
			return;
		}
		// heroId stays null until an update for this slot arrives, so earlier drags send a null
		// HeroId.
		this.heroId = (string)Reflect.field (info, "HeroId");
	}
	
	public virtual void  on_MugaiState (Notification e){
		object info;
		object theId;
		info = e.data;
		theId = Reflect.field (info, "MugaiId");
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator (theId, this.mugaiId)) {
			return;
		}
		this.state = (bool)(Boo.Lang.Runtime.RuntimeServices.UnboxBoolean (Reflect.field (info, "State")));
		int _ClickLayer = (int)(Boo.Lang.Runtime.RuntimeServices.UnboxInt32 (Reflect.field (info, "ClickLayer")));
		GameObject thePace = ((Component)(this.Viewer.ButtonMove)).gameObject;
		GuiButton theButton = (GuiButton)(thePace.GetComponent ("GuiButton"));
		// When State is true, the button takes the supplied click layer; otherwise its click layer
		// is set to 1000.
		if (this.state) {
			theButton.MyClickLayer = _ClickLayer;
		} else {
			theButton.MyClickLayer = (int)(1000);
		}
	}
}
