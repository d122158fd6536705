using UnityEngine;

/// <summary>
/// Makes a window or scene piece from the view of that name under Resources (null when there is
/// none), and carries the black-market boat's hand-off: IsopenManager asks M_MainBoat to open the
/// first working industry's manage page once its data (OpenManagerData) comes.
/// </summary>
public class CreatePerfab
{
	public static bool IsopenManager = false;

	public static object OpenManagerData;

	public static Transform create_from_resource(string _name)
	{
		Object prefab = Resources.Load(_name);
		return prefab == null ? null : ((GameObject)Object.Instantiate(prefab)).transform;
	}
}
