using UnityEngine;
using System.Collections;

/// <summary>
/// Fetches a scene picture that is not in the build (a package, by name) from the game's resource
/// link, SHUserInfo.php_login_charge + "res/" + name, and puts it on a sprite. One package at a
/// time: init starts fetching PackageName, www shows how far it is.
/// </summary>
public class ResourceBox
{
	private static ResourceBox box;

	public string PackageName;

	public WWW www;

	public static ResourceBox @ref()
	{
		if (box == null)
		{
			box = new ResourceBox();
		}
		return box;
	}

	public virtual void init()
	{
		www = new WWW(SHUserInfo.php_login_charge + "res/" + WWW.EscapeURL(PackageName));
	}

	/// <summary>
	/// Runs on the caller (a MonoBehaviour); a package that fails to come leaves the sprite blank.
	/// </summary>
	public virtual void request(string _name, The_2D_Tile_Sprite_MeshUV _sprite, object _caller)
	{
		if (PackageName != _name || www == null)
		{
			PackageName = _name;
			init();
		}
		((MonoBehaviour)_caller).StartCoroutine(put_on(_sprite));
	}

	private IEnumerator put_on(The_2D_Tile_Sprite_MeshUV _sprite)
	{
		WWW loading = www;
		while (!loading.isDone)
		{
			yield return null;
		}
		if (loading.error != null)
		{
			Debug.Log("ResourceBox: " + PackageName + ": " + loading.error);
			yield break;
		}
		Texture2D picture = new Texture2D();
		picture.name = PackageName;
		_sprite.renderer.material.mainTexture = picture;
		_sprite.set_mesh_uv();
	}
}
