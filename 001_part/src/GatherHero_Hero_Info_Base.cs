/*
 * Maps a quality string (Green, Blue, Purple, Orange, Red or Gold) to display data: a text
 * material from the shared Common_Param_function instance, a sprite position on a tile-sprite
 * component, or a short label string. Awake must run before get_Materials_Grade, because that
 * method uses the cached CommonJs instance.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using UnityScript.Lang;
[Serializable]
public class GatherHero_Hero_Info_Base : MonoBehaviour
{
	private Common_Param_function CommonJs;
	
	public virtual void Awake()
	{
		CommonJs = Common_Param_function.Instance();
	}
	
	/// <summary>
	/// Picks the masked or the plain text material first. Then, if grade_obj carries a
	/// The_2D_Tile_Sprite_MeshUV, it moves that sprite along X for the quality, keeps Y at 307 and
	/// rebuilds the UVs. An unknown quality leaves the sprite position as it was but still calls
	/// set_mesh_uv. The material is returned in every case.
	/// </summary>
	public virtual Material get_Materials_Grade(Transform grade_obj,bool isMask,string _param)
	{
		The_2D_Tile_Sprite_MeshUV tile_sprite = null;
		Material materials = null;
		if (isMask)
		{
			materials = CommonJs.get_text_color_mask(_param);
		}
		else
		{
			materials = CommonJs.get_text_color(_param);
		}
		
		if (grade_obj)
		{
			tile_sprite = (The_2D_Tile_Sprite_MeshUV)grade_obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
			if (tile_sprite)
			{
				string value = _param;
				switch (value)
				{
					case "Green":
						tile_sprite.SpriteX = 4;
						tile_sprite.SpriteY = 307;
						break;
					case "Blue":
						tile_sprite.SpriteX = 66;
						tile_sprite.SpriteY = 307;
						break;
					case "Purple":
						tile_sprite.SpriteX = 126;
						tile_sprite.SpriteY = 307;
						break;
					case "Orange":
						tile_sprite.SpriteX = 187;
						tile_sprite.SpriteY = 307;
						break;
					case "Red":
						tile_sprite.SpriteX = 249;
						tile_sprite.SpriteY = 307;
						break;
					case "Gold":
						tile_sprite.SpriteX = 310;
						tile_sprite.SpriteY = 307;
						break;
				}
				tile_sprite.set_mesh_uv();
			}
		}
		
		return materials;
	}
	
	/// <summary>
	/// Returns a one-character label for each of the six known qualities and null for any other
	/// value, including null.
	/// </summary>
	public virtual string getQualityValue(string _param)
	{
		string _str = null;
		string value = _param;
		switch (value)
		{
			case "Green":
				_str = "\x7eff";
				break;
			case "Blue":
				_str = "\x84dd";
				break;
			case "Purple":
				_str = "\x7d2b";
				break;
			case "Orange":
				_str = "\x6a59";
				break;
			case "Red":
				_str = "\x7ea2";
				break;
			case "Gold":
				_str = "\x91d1";
				break;
		}
		return _str;
	}
	
	public virtual void Main()
	{
	}
}
