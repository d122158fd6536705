/*
 * Handles a wing dropped near one of the slot positions. on_drag_result_wing unpacks the drop
 * notification. set_drag_result finds the slot the drag started from, if any, and the slot centre
 * nearest the drop point. A drag from outside the slots that lands on a slot posts an equip event
 * and shows the sprite on slot 0 or 1.
 */
using UnityEngine;
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using Reflect = Reflect_ComponentLib_;
using UnityScript.Lang;

[Serializable]
public class Wing_ItemList_On_Head_Map_Move : MonoBehaviour {

	public Transform Show_Bmp_left;

	public Transform Show_Bmp_right;

	public GameObject[] WingPosition;

	public GameObject[] WingCenterPoint;

	/// <summary>
	/// The largest 2D distance between the drop point and a slot centre that still counts as a hit.
	/// </summary>
	private float crush_dis;

	public Wing_ItemList_On_Head_Map_Move() {
		this.crush_dis = 0.7f;
	}

	public virtual void Awake() {
		NotificationCenter.DefaultCenter().AddObserver( (object)(this), ("on_drag_result_wing") );
	}

	public virtual void Start() {
	}

	public virtual void on_drag_result_wing( Notification e ) {
		// The payload is coerced to DynamicObject, then its fields are read by name.
		object obj = e.data;
		if (!(obj is DynamicObject)) {
			obj = RuntimeServices.Coerce( obj, typeof(DynamicObject) );
		}
		DynamicObject data = (DynamicObject)obj;
		this.set_drag_result( (Vector3)Reflect_ComponentLib_.field((DynamicObject)(data), (string)("EndPos")) , (GameObject)(RuntimeServices.Coerce( Reflect_ComponentLib_.field(data, "OrginHeroObj"), typeof(GameObject) )) , (string)(RuntimeServices.Coerce( Reflect_ComponentLib_.field(data, "WingId"), typeof(string) )) , RuntimeServices.UnboxInt32( Reflect_ComponentLib_.field(data, "WingPointX") ) , RuntimeServices.UnboxInt32( Reflect_ComponentLib_.field(data, "WingPointY") ) );
	}

	public virtual void set_drag_result( Vector3 EndPos , GameObject OrginHeroObj , string WingId , int WingPointX , int WingPointY ) {
		string str = string.Empty;
		bool isSame = false;
		int temp_num = -1;
		int orgin_num = -1;
		float crush_min = 100000f;
		// WingCenterPoint is indexed with the same i, so it needs at least as many entries as
		// WingPosition.
		for (int i = 0; i < ((System.Array)WingPosition).Length; i++) {
			// The origin is matched by exact x and y equality with the slot's position.
			if (OrginHeroObj.transform.position.x == WingPosition[i].transform.position.x && OrginHeroObj.transform.position.y == WingPosition[i].transform.position.y) {
				str = "Left";
				orgin_num = i;
			}
			Vector2 end_pos = new Vector2( EndPos.x , EndPos.y );
			Vector2 center_pos = new Vector2( WingCenterPoint[i].transform.position.x , WingCenterPoint[i].transform.position.y );
			float crush = Vector2.Distance( end_pos , center_pos );
			// Keeps the nearest centre in range: distances of 0.5 to slot 0 and 0.3 to slot 1 pick
			// slot 1.
			if (!(crush > this.crush_dis) && crush < crush_min) {
				temp_num = i;
				isSame = true;
				crush_min = crush;
			}
		}
		if (str == string.Empty) {
			str = "Right";
		}
		// Dropping back onto the slot it came from does nothing.
		if (orgin_num != -1 && orgin_num == temp_num) {
			return;
		}
		// Drags that started on a slot never equip here.
		if (isSame && str == "Right") {
			this.left_to_right_send_equip_info( WingId , temp_num );
			if (temp_num == 0) {
				The_2D_Tile_Sprite_MeshUV Sprite_left = (The_2D_Tile_Sprite_MeshUV)Show_Bmp_left.GetComponent( "The_2D_Tile_Sprite_MeshUV" );
				Sprite_left.SpriteX = WingPointX;
				Sprite_left.SpriteY = WingPointY;
				Sprite_left.set_mesh_uv();
				Show_Bmp_left.renderer.enabled = true;
			}
			else if (temp_num == 1) {
				The_2D_Tile_Sprite_MeshUV Sprite_right = (The_2D_Tile_Sprite_MeshUV)Show_Bmp_right.GetComponent( "The_2D_Tile_Sprite_MeshUV" );
				Sprite_right.SpriteX = WingPointX;
				Sprite_right.SpriteY = WingPointY;
				Sprite_right.set_mesh_uv();
				Show_Bmp_right.renderer.enabled = true;
			}
		}
	}

	public virtual void left_to_right_send_equip_info( string WingId , int EquipPos ) {
		DynamicObject param = new DynamicObject();
		Reflect_ComponentLib_.setField( param, "Id", WingId );
		// Slot 0 sends isInherit false, and every other slot sends true.
		if (EquipPos == 0) {
			Reflect_ComponentLib_.setField( param, "isInherit", false );
		}
		else {
			Reflect_ComponentLib_.setField( param, "isInherit", true );
		}
		DynamicObject data = new DynamicObject();
		Reflect_ComponentLib_.setField( data, "EventType", "click" );
		Reflect_ComponentLib_.setField( data, "EventNode", "Sobriquet" );
		Reflect_ComponentLib_.setField( data, "EventFrom", "UIInherit" );
		Reflect_ComponentLib_.setField( data, "EventThingsName", "ClickName" );
		Reflect_ComponentLib_.setField( data, "EventParam", param );
		NotificationCenter.DefaultCenter().PostNotification( this, "main_on_event", data );
	}

	public virtual void Main() {
	}

}
