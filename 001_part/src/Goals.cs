using UnityEngine;

/// <summary>
/// Finds the art the logic names: a model or an effect by its animation name (the view of that name
/// under Resources), a scene picture (null when it is not in the build: ResourceBox fetches it), and
/// keeps the fight scene in use and the device's class ("low" turns some effects off).
/// </summary>
public class Goals
{
	public static string NowFightScence = "Scence3DModle_Normal";

	public static string iso_device_performance = "high";

	public static Transform get_prefab_by_aniname(string _aniName)
	{
		GameObject prefab = Resources.Load(_aniName) as GameObject;
		return prefab == null ? null : prefab.transform;
	}

	/// <summary>
	/// The effect's Transform, so that Instantiate gives back a Transform.
	/// </summary>
	public static Object get_prefab_battle_effect_by_aniname(string _aniName)
	{
		return get_prefab_by_aniname(_aniName);
	}

	public static Texture2D get_scence_texture_by_aniname(string _aniName)
	{
		return Resources.Load(_aniName, typeof(Texture2D)) as Texture2D;
	}
}
