/*
 * Acts as one bottom-row button, either cancel-selection or delete-selected depending on btnName.
 * Every such button observes the same three status messages on Msger and compares the posted
 * string with its own name. The bare name means it was pressed, and it is forwarded as a click to
 * main_on_event. The name plus "i" gives the highlighted look, and the name plus "e" the plain
 * look.
 */
using UnityEngine;
using System;
[Serializable]
public class M_MailBtnDown : MonoBehaviour
{
	public ViewBase Viewer;
	public NotificationCenter Msger;
	public Transform WriteMail_p;
	string btnName;
	string type;
	bool select;
	public M_MailBtnDown ()
	{
	}
	public virtual void Start ()
	{
		AddEventListeners ();
	}
	
	public virtual void  AddEventListeners ()
	{
		Msger.AddObserver (this, "set_DownBtn1_status");
		Msger.AddObserver (this, "set_DownBtn2_status");
		Msger.AddObserver (this, "set_DownBtn3_status");
		
	}
	public virtual void  set_DownBtn1_status ( Notification e)
	{
		GameObject btnGm = Viewer.HashMap["Button"].GameObj;
		TextMesh thisText = Viewer.HashMap["Button"].text;
		The_2D_Tile_Sprite_MeshUV tileAni = (The_2D_Tile_Sprite_MeshUV)btnGm.GetComponent (typeof(The_2D_Tile_Sprite_MeshUV));
		// The plain look is grey text with SpriteY 283, and the cancel button's highlighted tile
		// is at 214. Messages meant for the other button match no branch, but set_mesh_uv still
		// runs.
		if (object.Equals (btnName, e.data)) {
			thisText.text = ColorFont.getColorText ("#e5e5e5", "取消选择");
			tileAni.SpriteX = 838;
			tileAni.SpriteY = 283;
			set_status (this.btnName);
		} else if (object.Equals (btnName + "i", e.data)) {
			thisText.text = ColorFont.getColorText ("#ffff03", "取消选择");
			tileAni.SpriteX = 838;
			tileAni.SpriteY = 214;
			
		} else if (object.Equals (btnName + "e", e.data)) {
			thisText.text = ColorFont.getColorText ("#e5e5e5", "取消选择");
			tileAni.SpriteX = 838;
			tileAni.SpriteY = 283;
		}
		tileAni.set_mesh_uv ();
	}
	
	public virtual void  set_DownBtn2_status ( Notification e)
	{
		GameObject btnGm = Viewer.HashMap["Button"].GameObj;
		TextMesh thisText = Viewer.HashMap["Button"].text;
		The_2D_Tile_Sprite_MeshUV tileAni = (The_2D_Tile_Sprite_MeshUV)btnGm.GetComponent (typeof(The_2D_Tile_Sprite_MeshUV));
		if (object.Equals (btnName, e.data)) {
			thisText.text = ColorFont.getColorText ("#e5e5e5", "删除所选");
			tileAni.SpriteX = 838;
			tileAni.SpriteY = 283;
			set_status (btnName);
		} else if (object.Equals (btnName + "i", e.data)) {
			thisText.text = ColorFont.getColorText ("#ffd1ca", "删除所选");
			tileAni.SpriteX = 838;
			// The delete button highlights at SpriteY 143, where the cancel button uses 214.
			tileAni.SpriteY = 143;
			
		} else if (object.Equals (btnName + "e", e.data)) {
			thisText.text = ColorFont.getColorText ("#e5e5e5", "删除所选");
			tileAni.SpriteX = 838;
			tileAni.SpriteY = 283;
		}
		else if (btnName == "CancelSelect") {
			thisText.text = ColorFont.getColorText ("#e5e5e5", "取消选择");
			tileAni.SpriteX = 838;
			tileAni.SpriteY = 283;
		}
		tileAni.set_mesh_uv ();
	}
	
	/// <summary>
	/// Select-all highlights both bottom buttons whatever their state, then forwards "SelectAll"
	/// once, from the delete button.
	/// </summary>
	public virtual void  set_DownBtn3_status ( Notification e)
	{
		if (this.btnName == "CancelSelect") {
			TextMesh thisText = Viewer.HashMap["Button"].text;
			GameObject btnGm = Viewer.HashMap["Button"].GameObj;
			The_2D_Tile_Sprite_MeshUV tileAni = (The_2D_Tile_Sprite_MeshUV)btnGm.GetComponent (typeof(The_2D_Tile_Sprite_MeshUV));
			thisText.text = ColorFont.getColorText ("#ffff03", "取消选择");
			tileAni.SpriteX = 838;
			tileAni.SpriteY = 214;
			tileAni.set_mesh_uv ();
		} else if (this.btnName == "DeleteSelect") {
			GameObject btnGm = Viewer.HashMap["Button"].GameObj;
			TextMesh thisText = Viewer.HashMap["Button"].text;
			The_2D_Tile_Sprite_MeshUV tileAni = (The_2D_Tile_Sprite_MeshUV)btnGm.GetComponent (typeof(The_2D_Tile_Sprite_MeshUV));
			thisText.text = ColorFont.getColorText ("#ffd1ca", "删除所选");
			tileAni.SpriteX = 838;
			tileAni.SpriteY = 143;
			tileAni.set_mesh_uv ();
			set_status ("SelectAll");
		}
	}
	
	/// <summary>
	/// Builds the same event shape used by the panel and the tabs, with the given name as
	/// EventThingsName. It is used for a direct press, with btnName, and for select-all, with
	/// "SelectAll".
	/// </summary>
	public virtual void  set_status ( object _btnName)
	{
		haxe.lang.DynamicObject GiftToDoMsg = new haxe.lang.DynamicObject ();
		Reflect.setField(GiftToDoMsg, "EventType" , "click");
		Reflect.setField(GiftToDoMsg, "EventNode" , "Mail");
		Reflect.setField(GiftToDoMsg, "EventFrom" , "UIMailAceept");
		Reflect.setField(GiftToDoMsg, "EventThingsName" ,_btnName);
		Reflect.setField(GiftToDoMsg, "EventParam" , null);
		NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event" ,GiftToDoMsg);
	}
	
	public virtual void  setTypeObj (String[] obj)
	{
		// btnName must be set here before any status message arrives, or none of the name
		// comparisons can match.
		btnName = obj[0];
		type = obj[1];
	}
	
	public virtual void  Mail_Destroy ()
	{
		
	}
}
