using UnityEngine;

/// <summary>
/// A move of UnityTween: the world position the transform reaches after totalTime.
/// </summary>
[System.Serializable]
public class TweenPositionObject : BaseTweenObject
{
	public Vector3 tweenValue;
}
