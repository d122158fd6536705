using UnityEngine;

/// <summary>
/// Clears a scene container: every child goes (at the end of the frame).
/// </summary>
public class DalnolixGoal
{
	public static void delete_all(Transform _parent)
	{
		for (int i = 0; i < _parent.childCount; i++)
		{
			Object.Destroy(_parent.GetChild(i).gameObject);
		}
	}
}
