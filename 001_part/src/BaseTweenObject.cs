using UnityEngine;

/// <summary>
/// What every tween of UnityTween has: an id to stop it by (callers use the transform's name) and
/// its length in seconds.
/// </summary>
[System.Serializable]
public class BaseTweenObject
{
	public string id;
	public float totalTime;
}
