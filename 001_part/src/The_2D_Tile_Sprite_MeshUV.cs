using UnityEngine;

/// <summary>
/// A sprite on a quad that shows one cell of its atlas: SpriteX/SpriteY are the cell's top-left
/// corner and SpriteWidth/SpriteHeight its size, in atlas pixels. Setting them changes nothing
/// until set_mesh_uv() (or create_mesh(), after a size change) shows the cell.
/// </summary>
[System.Serializable]
public class The_2D_Tile_Sprite_MeshUV : MonoBehaviour
{
	public float SpriteX;
	public float SpriteY;
	public float SpriteWidth;
	public float SpriteHeight;

	/// <summary>
	/// The cell on show, in atlas pixels.
	/// </summary>
	[HideInInspector] public Rect ShownCell;

	public virtual void Awake()
	{
		create_mesh();
	}

	/// <summary>
	/// Builds the quad for the cell's size, then shows the cell.
	/// </summary>
	public virtual void create_mesh()
	{
		set_mesh_uv();
	}

	public virtual void set_mesh_uv()
	{
		ShownCell = new Rect(SpriteX, SpriteY, SpriteWidth, SpriteHeight);
	}

	/// <summary>
	/// Shows another cell of the same size on obj.
	/// </summary>
	public static void set_mesh_uv_by_xy(GameObject obj, float _x, float _y)
	{
		The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
		sprite.SpriteX = _x;
		sprite.SpriteY = _y;
		sprite.set_mesh_uv();
	}
}
