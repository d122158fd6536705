using UnityEngine;

/// <summary>
/// Measures a list: caculate() takes the box round every renderer under this object, active or
/// not, and keeps its height, which callers give their Slip as the content length.
/// </summary>
[System.Serializable]
public class CaculateAllBound : MonoBehaviour
{
	[HideInInspector] public float Height;

	public virtual void caculate()
	{
		Component[] all = GetComponentsInChildren(typeof(Renderer), true);
		Height = 0;
		if (all.Length == 0)
			return;
		float top = float.MaxValue, bottom = float.MinValue;
		foreach (Component one in all)
		{
			Bounds box = ((Renderer)one).bounds;
			top = Mathf.Min(top, box.center.y - box.size.y / 2);
			bottom = Mathf.Max(bottom, box.center.y + box.size.y / 2);
		}
		Height = bottom - top;
	}
}
