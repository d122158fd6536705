/*
 * Updates this object's TextMesh text, material or horizontal fill when a passed dynamic object's
 * "name" equals name_s; objects with other names are ignored. Awake must run first, because it
 * fetches the shared Common_Param_function and records the sprite's full width for set_ScaleX.
 */
using UnityEngine;

[System.Serializable]
public class Game_TextMesh_Change : MonoBehaviour
{
	private int totalWith;
	
	public string name_s = null;
	
	private Common_Param_function my_Common;
	
	private The_2D_Tile_Sprite_MeshUV uv_s;
	
	public Game_TextMesh_Change()
	{
	}
	
	public virtual void Awake()
	{
		my_Common = Common_Param_function.Instance();
		
		if (GetComponent("The_2D_Tile_Sprite_MeshUV"))
		{
			uv_s = ((The_2D_Tile_Sprite_MeshUV) GetComponent("The_2D_Tile_Sprite_MeshUV"));
			// The full width is recorded once, so later fills always scale from the original width
			// rather than the current one.
			totalWith	= (int) uv_s.SpriteWidth;
		}
	}
	
	public virtual void  set_TextMesh_gameobject(haxe.lang.DynamicObject v)
	{
		if (Equals(Reflect.field(v, "name"), name_s))
		{
			((TextMesh) GetComponent(typeof(TextMesh))).text = (string.Empty + Reflect.field(v, "num"));
		}
	}
	public virtual void  set_MeshRenderer_gameobject(haxe.lang.DynamicObject v)
	{
		if (Equals(Reflect.field(v, "name"), name_s))
		{
			((MeshRenderer) GetComponent(typeof(MeshRenderer))).renderer.material = my_Common.get_text_color((string) Reflect.field(v, "Quality"));
		}
	}
	
	public virtual void  set_ScaleX(haxe.lang.DynamicObject v)
	{
		if (Equals(Reflect.field(v, "name"), name_s))
		{
			int tempvalue	= System.Convert.ToInt32(Reflect.field(v, "press_value"));
			int temptotal	= System.Convert.ToInt32(Reflect.field(v, "totalValue"));
			// The fill ratio scales both the sprite width and the x scale. For example,
			// press_value 30 of totalValue 120 gives 0.25, so the width becomes a quarter of the
			// recorded width and the x scale becomes 0.25 times totalScalse.
			float temppress = tempvalue*1.0f/temptotal;
			uv_s.SpriteWidth = temppress*totalWith;
			uv_s.set_mesh_uv();
			float tempscalse = System.Convert.ToSingle(Reflect.field(v, "totalScalse"));
			float tempresult = temppress*tempscalse;
			Vector3 tempscale = transform.localScale;
			tempscale.x = tempresult;
			transform.localScale = tempscale;
		}
	}
	public virtual void  Main()
	{
	}
}
