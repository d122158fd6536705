/*
 * Static UI helpers. They scale a progress-bar sprite, read the current user's level, currencies
 * and sex from HxRoleUser, and point sprites at sheet regions. They also post show or hide
 * requests for a loading screen on the default NotificationCenter.
 */
using UnityEngine;
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using Reflect = Reflect_ComponentLib_;
using UnityScript.Lang;

[Serializable]
public class UtilTools {

	public UtilTools() {
	}

	public static void set_progress_bar( GameObject barObj , float cur_num , float total_num , float orgin_spriteWidth , float orgin_scale_x ) {
		The_2D_Tile_Sprite_MeshUV bar = (The_2D_Tile_Sprite_MeshUV)barObj.GetComponent( "The_2D_Tile_Sprite_MeshUV" );
		Vector3 scale = barObj.transform.localScale;
		// For example, cur 30, total 60, width 200 and scale 2 give count 0.5, so scale.x is 1 and
		// SpriteWidth is 100. Ratios above 1, infinity from a zero total, and NaN from 0/0 all
		// clamp to 1; negative ratios are not clamped.
		double count = float.Parse(cur_num.ToString()) / float.Parse(total_num.ToString());
		if (!(count <= 1)) {
			count = 1;
		}
		scale.x = orgin_scale_x * (float)count;
		bar.SpriteWidth = orgin_spriteWidth * (float)count;
		bar.set_mesh_uv();
		barObj.transform.localScale = scale;
	}

	/// <summary>
	/// Each getter reads one value from the HxRoleUser singleton on every call.
	/// </summary>
	public static int GetUserLevel() {
		return HxRoleUser.instance().getLevel();
	}

	public static int GetUserCopper() {
		return HxRoleUser.instance().getcopper();
	}

	public static int GetUserGeste() {
		return HxRoleUser.instance().getGeste();
	}

	public static int GetUserGold() {
		return HxRoleUser.instance().getgold();
	}

	public static int GetUserSex() {
		return HxRoleUser.instance().getsex();
	}

	public static void SetUserHeadPoint( GameObject _head , int _sex , string _soul ) {
		The_2D_Tile_Sprite_MeshUV headSprite = null;
		// The point looked up for _sex and _soul supplies the sprite's X and Y. The region is
		// fixed at 80 by 80 before the mesh UVs are rebuilt.
		object point = HxSystemConfigure.instance().getUserPoint( _sex , _soul );
		headSprite = (The_2D_Tile_Sprite_MeshUV)_head.GetComponent( "The_2D_Tile_Sprite_MeshUV" );
		headSprite.SpriteX = (float)(RuntimeServices.Coerce( Reflect_ComponentLib_.field(point, "X"), typeof(float) ));
		headSprite.SpriteY = (float)(RuntimeServices.Coerce( Reflect_ComponentLib_.field(point, "Y"), typeof(float) ));
		headSprite.SpriteWidth = 80;
		headSprite.SpriteHeight = 80;
		headSprite.set_mesh_uv();
	}

	public static void ShowLoading( bool _showBg ) {
		DynamicObject data = new DynamicObject();
		Reflect_ComponentLib_.setField( data, "State", "Show" );
		Reflect_ComponentLib_.setField( data, "Screen", _showBg );
		// Listeners on system_show_loading receive State Show plus the Screen flag; HideLoading
		// sends State Hide without Screen.
		NotificationCenter.DefaultCenter().PostNotification( null, "system_show_loading", data );
	}

	public static void HideLoading() {
		DynamicObject data = new DynamicObject();
		Reflect_ComponentLib_.setField( data, "State", "Hide" );
		NotificationCenter.DefaultCenter().PostNotification( null, "system_show_loading", data );
	}

	public static void get_Materials_Grade( Transform grade_obj , string _param ) {
		The_2D_Tile_Sprite_MeshUV bmpPolctor = (The_2D_Tile_Sprite_MeshUV)grade_obj.GetComponent( "The_2D_Tile_Sprite_MeshUV" );
		// Accepts a quality name or its digit string, and all six cases share SpriteY 307. Any
		// other value leaves the coordinates unchanged, though set_mesh_uv still runs.
		switch (_param){
			case "Green":
			case "1":
				bmpPolctor.SpriteX = 4;
				bmpPolctor.SpriteY = 307;
				break;
			case "Blue":
			case "2":
				bmpPolctor.SpriteX = 66;
				bmpPolctor.SpriteY = 307;
				break;
			case "Purple":
			case "3":
				bmpPolctor.SpriteX = 126;
				bmpPolctor.SpriteY = 307;
				break;
			case "Orange":
			case "4":
				bmpPolctor.SpriteX = 187;
				bmpPolctor.SpriteY = 307;
				break;
			case "Red":
			case "5":
				bmpPolctor.SpriteX = 249;
				bmpPolctor.SpriteY = 307;
				break;
			case "Gold":
			case "6":
				bmpPolctor.SpriteX = 310;
				bmpPolctor.SpriteY = 307;
				break;
		}
		bmpPolctor.set_mesh_uv();
	}

}
