/*
 * Base for player info panels. It holds the HP, health and stamina texts and bar objects, the
 * bars' original scales and sprite widths that a subclass captures, and the red warning circles.
 * Its helpers set a camp icon and label from a type code, show and animate a circle for each stat
 * that is exactly zero, and place a VIP number sprite by level.
 */
using UnityEngine;
using System;
using haxe.lang;
using Boo;
using Boo.Lang.Runtime;

[Serializable]
public class Parent_Set_Player_Info : MonoBehaviour
{
	public TextMesh HpText = null;
	public TextMesh HealthText = null;
	public TextMesh StaminaText = null;
	public GameObject HpBmp = null;
	public GameObject HealthBmp = null;
	public GameObject StaminaBmp = null;
	public Vector3 HpBmpOrginScale = default(Vector3);
	public Vector3 HealthBmpOrginScale = default(Vector3);
	public Vector3 StaminaBmpOrginScale = default(Vector3);
	public float HpBmpOrginSpriteX = default(float);
	public float HealthBmpOrginSpriteX = default(float);
	public float StaminaBmpOrginSpriteX = default(float);
	public GameObject HpRedCircleBmp = null;
	public GameObject HealthRedCircleBmp = null;
	public GameObject StaminaRedCircleBmp = null;
	/// <summary>
	/// Index 0 pairs with the first label and index 1 with the second; get_hero_type_position uses
	/// index 1 for type 1 and index 0 for type 2.
	/// </summary>
	private Vector2[] HeroTypeMvPos = new Vector2[]{new Vector2((float)10, (float)178), new Vector2((float)68, (float)178)};
	private string[] HeroTypeText = new string[]{"海贼", "海军"};
	/// <summary>
	/// Eleven positions, so vip_set_value accepts levels 0 to 10; any other level throws
	/// IndexOutOfRangeException.
	/// </summary>
	[NonSerialized]
	public static Vector2[] VipNumMvPos = new Vector2[]{new Vector2((float)110, (float)606), new Vector2((float)163, (float)606), new Vector2((float)216, (float)606), new Vector2((float)269, (float)606), new Vector2((float)322, (float)606), new Vector2((float)110, (float)629), new Vector2((float)163, (float)629), new Vector2((float)216, (float)629), new Vector2((float)269, (float)629), new Vector2((float)322, (float)629), new Vector2((float)110, (float)652)};
	/// <summary>
	/// Both objects are made visible first, then type 0 hides them again. Any value other than 0, 1
	/// or 2 leaves them visible with their previous text and sprite coordinates, and set_mesh_uv
	/// runs in every case.
	/// </summary>
	public virtual void get_hero_type_position(int _pro, GameObject CampObj, GameObject CampTextObj)
	{
		The_2D_Tile_Sprite_MeshUV e_3d_tile_sprite = (The_2D_Tile_Sprite_MeshUV)(((The_2D_Tile_Sprite_MeshUV)CampObj.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV))));
		CampObj.renderer.enabled = (bool) (true);
		CampTextObj.renderer.enabled = (bool) (true);
		if(_pro == 1)
		{
			((UnityEngine.TextMesh)CampTextObj.GetComponent(typeof(UnityEngine.TextMesh))).text = HeroTypeText[1];
			e_3d_tile_sprite.SpriteX = ((float)(HeroTypeMvPos[1].x));
			e_3d_tile_sprite.SpriteY = ((float)(HeroTypeMvPos[1].y));
		}
		else if(_pro == 2)
		{
			((UnityEngine.TextMesh)CampTextObj.GetComponent(typeof(UnityEngine.TextMesh))).text = HeroTypeText[0];
			e_3d_tile_sprite.SpriteX = ((float)(HeroTypeMvPos[0].x));
			e_3d_tile_sprite.SpriteY = ((float)(HeroTypeMvPos[0].y));
		}
		else if(_pro == 0)
		{
			CampObj.renderer.enabled = (bool) (false);
			CampTextObj.renderer.enabled = (bool) (false);
		}
		e_3d_tile_sprite.set_mesh_uv();
	}
	/// <summary>
	/// Hides all three circles. Callers run this before red_circle_set_state so that a stat which
	/// is no longer zero loses its circle.
	/// </summary>
	public virtual void red_circle_init()
	{
		HpRedCircleBmp.renderer.enabled = (bool) (false);
		HealthRedCircleBmp.renderer.enabled = (bool) (false);
		StaminaRedCircleBmp.renderer.enabled = (bool) (false);
	}
	public virtual void red_circle_set_state(int hp_value, int health_value, int stamina_value)
	{
		// Only an exact zero shows a circle, and each of the three stats is checked on its own.
		if(hp_value == 0)
		{
			HpRedCircleBmp.renderer.enabled = (bool) (true);
			HpRedCircleBmp.animation.Play();
		}
		if(health_value == 0)
		{
			HealthRedCircleBmp.renderer.enabled = (bool) (true);
			HealthRedCircleBmp.animation.Play();
		}
		if(stamina_value == 0)
		{
			StaminaRedCircleBmp.renderer.enabled = (bool) (true);
			StaminaRedCircleBmp.animation.Play();
		}
	}
	public static void vip_set_value(GameObject VipObj, int VipLevel)
	{
		The_2D_Tile_Sprite_MeshUV e_three_title = (The_2D_Tile_Sprite_MeshUV)(VipObj.GetComponent("The_2D_Tile_Sprite_MeshUV"));
		e_three_title.SpriteX = ((float)(Parent_Set_Player_Info.VipNumMvPos[VipLevel].x));
		e_three_title.SpriteY = ((float)(Parent_Set_Player_Info.VipNumMvPos[VipLevel].y));
		e_three_title.set_mesh_uv();
	}
}
