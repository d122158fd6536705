/*
 * Controls one entry in the player list, filling its head image and text from an untyped record
 * and reporting presses of its single button. ServantListData chooses the head sprite, shows name,
 * level and identity, stores the playerId, and maps the list name to the action name that
 * on_release later sends. on_release posts a click event made of that action name and the stored
 * id.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class M_BoatSlaverListItem : UnityEngine.MonoBehaviour
{
	public V_BoatSlaverListItem Viewer = null;
	public NotificationCenter Msger = null;
	/// <summary>
	/// Both are set by ServantListData and read by on_release. Before the first fill they are still
	/// 0 and null.
	/// </summary>
	private int SlaverId = 0;
	private string ThingsName = null;
	
	public virtual void  Start (  ) 
	{
			this.AddEventListeners();
	}
	
	private void  AddEventListeners (  ) 
	{
				this.Viewer.Slaver_button.AddObserver(this, "on_release");
	}
	
	/// <summary>
	/// Reacts only when the pressed GameObject is named "Slaver_button"; any other name is ignored.
	/// </summary>
	private void  on_release ( Notification e  ) 
	{
		string name = (e.data as UnityEngine.GameObject).name;
		if ( name == "Slaver_button" )
		{
			haxe.lang.DynamicObject showData = new haxe.lang.DynamicObject();
			Reflect.setField(showData, "EventType", "click");
			Reflect.setField(showData, "EventNode", "GripServant");
			Reflect.setField(showData, "EventFrom", "UIGripServant");
			// Sends the action name (Dekaron, Save or Help) mapped in ServantListData, not the
			// list name it was given.
			Reflect.setField(showData, "EventThingsName", this.ThingsName);
			Reflect.setField(showData, "EventParam", this.SlaverId);
			NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", showData);
		}
	}
	
	/// <summary>
	/// Copies x and y from _pos and forces z to 0. The z of 11 that callers put in _pos is dropped
	/// here.
	/// </summary>
	public virtual void  SetLocalPoint ( UnityEngine.Vector3 _pos  ) 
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
	
	/// <summary>
	/// The same sprite rules as the info panel: a soul other than null or "SIMING" picks a position
	/// by soul, otherwise gender 0, 1 or 2 does. Unmatched values leave the sprite where it was.
	/// </summary>
	public virtual void  ServantListData ( string thingName, UnityEngine.Vector3 _pos, object itemInfo  ) 
	{
		this.SetLocalPoint(_pos);
		The_2D_Tile_Sprite_MeshUV the_2d_tile_sprite_meshuv = (The_2D_Tile_Sprite_MeshUV)(this.Viewer.HeadMap.GetComponent("The_2D_Tile_Sprite_MeshUV"));
		object gender = Reflect.field(itemInfo, "gender");
		object soul = Reflect.field(itemInfo, "soul");
		// With soul "QINGLONG" the sprite moves to (1702, 730), and no gender check is made.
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
			// This branch is reached only when soul is null or "SIMING". Gender 2, for example,
			// gives (1459, 487).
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
		// The SpriteX and SpriteY set above only show on the mesh after this call.
		the_2d_tile_sprite_meshuv.set_mesh_uv();
		UnityEngine.TextMesh name_mesh = (UnityEngine.TextMesh)(this.Viewer.SlaverName.GetComponent(typeof(UnityEngine.TextMesh)));
		name_mesh.text = Std.@string(Reflect.field(itemInfo, "name"));
		this.Viewer.Slaver_kuangti_level_value.text = RuntimeServices.op_Addition("等级：", Std.@string(Reflect.field(itemInfo, "level")));
		object identity = Reflect.field(itemInfo, "slaveIdentity");
		// Identity "CIVY" and "KING" each have their own label. Any other value, null included,
		// gets the third label.
		if ( RuntimeServices.EqualityOperator(identity, "CIVY") )
		{
			this.Viewer.Slaver_kuangti_Identity_value.text = "身份：自由";
		}
		else
		{
			if ( RuntimeServices.EqualityOperator(identity, "KING") )
			{
				this.Viewer.Slaver_kuangti_Identity_value.text = "身份：主人";
			}
			else
			{
				this.Viewer.Slaver_kuangti_Identity_value.text = "身份：俘虏";
			}
		}
		// Stored so that a later button press can send it.
		this.SlaverId = RuntimeServices.UnboxInt32(Reflect.field(itemInfo, "playerId"));
		// The list name picks both the button label and the action name sent on press. In
		// ServantList, the label also depends on whether the identity is "KING".
		if ( thingName == "ServantList" )
		{
			if ( RuntimeServices.EqualityOperator(identity, "KING") )
			{
				this.Viewer.Slaver_button_text.text = "抢 俘";
				this.Viewer.Slaver_button_text_bg.text = "抢 俘";
			}
			else
			{
				this.Viewer.Slaver_button_text.text = "俘 虏";
				this.Viewer.Slaver_button_text_bg.text = "俘 虏";
			}
			// ServantList entries send "Dekaron". Both ServantList and SaveList show slaveSize in
			// the count field.
			this.ThingsName = "Dekaron";
			this.Viewer.Slaver_kuangti_Hunts_value.text = RuntimeServices.op_Addition("俘虏数：", Std.@string(Reflect.field(itemInfo, "slaveSize")));
		}
		else
		{
			if ( thingName == "SaveList" )
			{
				this.ThingsName = "Save";
				this.Viewer.Slaver_button_text.text = "求 救";
				this.Viewer.Slaver_button_text_bg.text = "求 救";
				this.Viewer.Slaver_kuangti_Hunts_value.text = RuntimeServices.op_Addition("俘虏数：", Std.@string(Reflect.field(itemInfo, "slaveSize")));
			}
			else
			{
				// A list name other than the three handled here leaves ThingsName, the button
				// labels and the count field as they were from an earlier call.
				if ( thingName == "HelpList" )
				{
					this.ThingsName = "Help";
					this.Viewer.Slaver_button_text.text = "解 救";
					this.Viewer.Slaver_button_text_bg.text = "解 救";
					// In HelpList the count field shows masterName instead of a count.
					this.Viewer.Slaver_kuangti_Hunts_value.text = Std.@string(Reflect.field(itemInfo, "masterName"));
				}
			}
		}
	}
}
