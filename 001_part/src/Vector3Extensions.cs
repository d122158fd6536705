using UnityEngine;

// Copy helpers for Vector3 values (a transform's position is a copy, so it is changed and written back).
public static class Vector3Extensions
{
	// The same vector with z replaced.
	public static Vector3 setZ(this Vector3 v, float z)
	{
		v.z = z;
		return v;
	}
}
