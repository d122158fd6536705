/*
 * Drives one info panel for a single held player, shown over the view object in Viewer, and turns
 * its button presses into notifications. setInfoPage fills the panel from an untyped record and
 * stores that record's playerId, which later handlers send out. on_release is the single observer
 * for the Press, Receive, Release and Head buttons and picks its action from the name of the
 * pressed GameObject. SetAnimation plays a clip and, 0.3 seconds later, moves the buttons to a
 * fixed row through set_final_position, while SetButtonHide and SetSlaver_Info_Time move the
 * buttons and the info block directly.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class M_BoatSlaverInfo : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// View component holding the buttons (looked up by key in HashMap), the text meshes and the
	/// head image; every method here reads or moves objects through it, so it must be set before
	/// Start runs.
	/// </summary>
	public V_BoatSlaverInfo Viewer = null;
	public NotificationCenter Msger = null;
	/// <summary>
	/// Id of the player last shown by setInfoPage; it stays 0 until that method runs, and every
	/// button handler sends whatever value it holds at the moment of the press.
	/// </summary>
	private int SlaverId = 0;
	
	public virtual void  Start (  ) 
	{
			AddEventListeners();
	}
	
	public virtual void  AddEventListeners (  ) 
	{
				// All four buttons report to the same on_release method, which tells them apart by
				// the name of the GameObject in the notification.
				this.Viewer.HashMap["Press"].Button.AddObserver(this, "on_release");
				this.Viewer.HashMap["Receive"].Button.AddObserver(this, "on_release");
				this.Viewer.HashMap["Release"].Button.AddObserver(this, "on_release");
				this.Viewer.HashMap["Head"].Button.AddObserver(this, "on_release");
	}
	
	private void  on_release ( Notification e  ) 
	{
		// The notification data is cast to GameObject with 'as', so the handler expects the button
		// to pass its own GameObject; the name found there selects one of the branches below.
		string name = (e.data as UnityEngine.GameObject).name;
		if ( name == "MySlaver_btn_Press" )
		{
			// Press and Release send the same notification name, with a payload that carries
			// BtnType and the stored SlaverId, so the receiver reads BtnType to tell them apart.
			haxe.lang.DynamicObject ee = new haxe.lang.DynamicObject();
			Reflect.setField(ee, "BtnType", "Press");
			Reflect.setField(ee, "SlaverId", this.SlaverId);
			StartCoroutine_Auto(this.Msger.AsynPostNotification(this, "on_HxBlackShopDealwithSlaversShow", ee));
		}
		else
		{
			if ( name == "MySlaver_btn_Receive" )
			{
				// Receive is the only branch that both reports a click event through the default
				// center and asks, through Msger, for the dealwith page to be hidden.
				this.sendEventData("Receive", this.SlaverId);
				StartCoroutine_Auto(this.Msger.AsynPostNotification(this, "dealwith_page_hide", false));
			}
			else
			{
				if ( name == "MySlaver_btn_Release" )
				{
					haxe.lang.DynamicObject ee = new haxe.lang.DynamicObject();
					Reflect.setField(ee, "BtnType", "Release");
					Reflect.setField(ee, "SlaverId", this.SlaverId);
					StartCoroutine_Auto(this.Msger.AsynPostNotification(this, "on_HxBlackShopDealwithSlaversShow", ee));
				}
				else
				{
					if ( name == "HeadMap" )
					{
						// This branch sends the bare id rather than a wrapped object.
						StartCoroutine_Auto(this.Msger.AsynPostNotification(this, "on_HxGripServant_dealWithSlavers", this.SlaverId));
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Builds the same five-field click record (type, node, source, thing name, parameter) that
	/// other panels send, and posts it synchronously on the default center rather than through
	/// Msger.
	/// </summary>
	private void  sendEventData ( string ThingsName, object SlaverId  ) 
	{
		haxe.lang.DynamicObject e = new haxe.lang.DynamicObject();
		Reflect.setField(e, "EventType", "click");
		Reflect.setField(e, "EventNode", "GripServant");
		Reflect.setField(e, "EventFrom", "UIGripServant");
		Reflect.setField(e, "EventThingsName", ThingsName);
		Reflect.setField(e, "EventParam", SlaverId);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", e);
	}
	
	/// <summary>
	/// Takes only x and y from _pos and always sets z to 0. Because Vector3 is a struct, each read
	/// of localPosition is a copy, so every change has to be written back to the transform to take
	/// effect.
	/// </summary>
	private void  SetLocalPoint ( UnityEngine.Vector3 _pos  ) 
	{
		UnityEngine.Vector3 local_pos = this.Viewer.transform.localPosition;
		local_pos.x = _pos.x;
		this.Viewer.transform.localPosition = local_pos;
		local_pos = this.Viewer.transform.localPosition;
		local_pos.y = _pos.y;
		this.Viewer.transform.localPosition = local_pos;
		local_pos = this.Viewer.transform.localPosition;
		local_pos.z = 0;
		this.Viewer.transform.localPosition = local_pos;
	}
	
	public virtual void  SetAnimation (  ) 
	{
		// The position update is delayed with Invoke and not done here, so it runs 0.3 seconds
		// after the clip starts; the id notification goes out right away.
		this.Viewer.transform.animation.Play("qwm01");
		StartCoroutine_Auto(this.Msger.AsynPostNotification(this, "set_guibutton_send_id", this.SlaverId));
		  Invoke("set_final_position", 0.3f );
	}
	
	private void  set_final_position (  ) 
	{
		// Sets the global click layer to 3 and then gives the Press, Receive and Release buttons
		// the same fixed y, keeping each one's x and z.
		ClickLayer.NowClickLayer = 3;
		UnityEngine.Vector3 press_pos = this.Viewer.HashMap["Press"].GameObj.transform.localPosition;
		press_pos.y = -1.038584f;
		this.Viewer.HashMap["Press"].GameObj.transform.localPosition = press_pos;
		UnityEngine.Vector3 receive_pos = this.Viewer.HashMap["Receive"].GameObj.transform.localPosition;
		receive_pos.y = -1.038584f;
		this.Viewer.HashMap["Receive"].GameObj.transform.localPosition = receive_pos;
		UnityEngine.Vector3 release_pos = this.Viewer.HashMap["Release"].GameObj.transform.localPosition;
		release_pos.y = -1.038584f;
		this.Viewer.HashMap["Release"].GameObj.transform.localPosition = release_pos;
	}
	
	public virtual void  SetButtonHide (  ) 
	{
		// Puts all three action buttons at y = -30, keeping x and z; a set_final_position that is
		// still pending from SetAnimation will put them back at its own y when it runs.
		UnityEngine.Vector3 press_pos = this.Viewer.HashMap["Press"].GameObj.transform.localPosition;
		press_pos.y = -30;
		this.Viewer.HashMap["Press"].GameObj.transform.localPosition = press_pos;
		UnityEngine.Vector3 receive_pos = this.Viewer.HashMap["Receive"].GameObj.transform.localPosition;
		receive_pos.y = -30;
		this.Viewer.HashMap["Receive"].GameObj.transform.localPosition = receive_pos;
		UnityEngine.Vector3 release_pos = this.Viewer.HashMap["Release"].GameObj.transform.localPosition;
		release_pos.y = -30;
		this.Viewer.HashMap["Release"].GameObj.transform.localPosition = release_pos;
	}
	
	public virtual void  SetSlaver_Info_Time (  ) 
	{
		// Moves the info block to a fixed y and turns on the renderer of the Xiaosanjiao object;
		// the renderer is never turned off in this class.
		UnityEngine.Vector3 info_pos = this.Viewer.Slaver_Info.localPosition;
		info_pos.y = -1.114083f;
		this.Viewer.Slaver_Info.localPosition = info_pos;
		this.Viewer.Xiaosanjiao.renderer.enabled = true;
	}
	
	/// <summary>
	/// Expects itemInfo to provide gender, soul, playerId, geste, endTime and name, which are all
	/// read by reflection.
	/// </summary>
	public virtual void  setInfoPage ( UnityEngine.Vector3 _pos, object itemInfo  ) 
	{
		this.SetLocalPoint(_pos);
		The_2D_Tile_Sprite_MeshUV the_2d_tile_sprite_meshuv = (The_2D_Tile_Sprite_MeshUV)(this.Viewer.HeadMap.GetComponent("The_2D_Tile_Sprite_MeshUV"));
		object gender = Reflect.field(itemInfo, "gender");
		object soul = Reflect.field(itemInfo, "soul");
		// A soul value other than null or "SIMING" takes priority over gender, for example "BAIHU"
		// sets the sprite to (1621, 730). A soul outside the five listed values leaves the sprite
		// coordinates as they were.
		if ( RuntimeServices.EqualityOperator(soul, null)==false && RuntimeServices.EqualityOperator(soul, "SIMING")==false )
		{
			if ( RuntimeServices.EqualityOperator(soul, "ZHUQUE") )
			{
				the_2d_tile_sprite_meshuv.SpriteX = 1540;
				the_2d_tile_sprite_meshuv.SpriteY = 730;
			}
			else
			{
				if ( RuntimeServices.EqualityOperator(soul, "XUANWU") )
				{
					the_2d_tile_sprite_meshuv.SpriteX = 1459;
					the_2d_tile_sprite_meshuv.SpriteY = 730;
				}
				else
				{
					if ( RuntimeServices.EqualityOperator(soul, "QINGLONG") )
					{
						the_2d_tile_sprite_meshuv.SpriteX = 1702;
						the_2d_tile_sprite_meshuv.SpriteY = 730;
					}
					else
					{
						if ( RuntimeServices.EqualityOperator(soul, "BAIHU") )
						{
							the_2d_tile_sprite_meshuv.SpriteX = 1621;
							the_2d_tile_sprite_meshuv.SpriteY = 730;
						}
						else
						{
							if ( RuntimeServices.EqualityOperator(soul, "YANDI") )
							{
								the_2d_tile_sprite_meshuv.SpriteX = 1783;
								the_2d_tile_sprite_meshuv.SpriteY = 730;
							}
						}
					}
				}
			}
		}
		else
		{
			// This branch runs when soul is null or "SIMING": gender 0, 1 or 2 picks one of three
			// sprite positions, so gender 1 gives (1378, 487). Any other gender, or a null gender,
			// leaves the sprite unchanged.
			if ( RuntimeServices.EqualityOperator(gender, null)==false )
			{
				if ( RuntimeServices.EqualityOperator(gender, 0) )
				{
					the_2d_tile_sprite_meshuv.SpriteX = 1459;
					the_2d_tile_sprite_meshuv.SpriteY = 1;
				}
				else
				{
					if ( RuntimeServices.EqualityOperator(gender, 1) )
					{
						the_2d_tile_sprite_meshuv.SpriteX = 1378;
						the_2d_tile_sprite_meshuv.SpriteY = 487;
					}
					else
					{
						if ( RuntimeServices.EqualityOperator(gender, 2) )
						{
							the_2d_tile_sprite_meshuv.SpriteX = 1459;
							the_2d_tile_sprite_meshuv.SpriteY = 487;
						}
					}
				}
			}
		}
		// The SpriteX and SpriteY values set above are applied to the mesh only by this call.
		the_2d_tile_sprite_meshuv.set_mesh_uv();
		// From here on, every button handler sends this id.
		this.SlaverId = RuntimeServices.UnboxInt32(Reflect.field(itemInfo, "playerId"));
		this.Viewer.BlackShop_Slaver_Page_Up_Info_Gain_Value.text = ColorFont.getColorText("#00c8ff", Std.@string(Reflect.field(itemInfo, "geste")));
		string lefttime = Std.@string(Reflect.field(itemInfo, "endTime"));
		// The Press and Release buttons change (label, click layer 0, sprite row 282) only when
		// the time text is exactly "00:00". Any other value leaves both buttons as an earlier call
		// set them.
		if ( lefttime == "00:00" )
		{
			this.Viewer.HashMap["Press"].text.text = ColorFont.getColorText("#e5e5e5", "压 榨");
			this.Viewer.HashMap["Press"].Button.MyClickLayer = 0;
			The_2D_Tile_Sprite_MeshUV button_meshuv = (The_2D_Tile_Sprite_MeshUV)(this.Viewer.HashMap["Press"].Button.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV)));
			button_meshuv.SpriteY = 282;
			button_meshuv.set_mesh_uv();
			this.Viewer.HashMap["Release"].text.text = ColorFont.getColorText("#e5e5e5", "释 放");
			this.Viewer.HashMap["Release"].Button.MyClickLayer = 0;
			button_meshuv = (The_2D_Tile_Sprite_MeshUV)(this.Viewer.HashMap["Release"].Button.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV)));
			button_meshuv.SpriteY = 282;
			button_meshuv.set_mesh_uv();
		}
		// The time text is shown as given in either case, after the check above.
		this.Viewer.BlackShop_Slaver_Page_Up_Info_Left_Time_Value.text = ColorFont.getColorText("#00c8ff", lefttime);
		this.Viewer.BlackShop_Slaver_Page_slaver_name.text = ColorFont.getColorText("#00ff00", Std.@string(Reflect.field(itemInfo, "name")));
	}
}
