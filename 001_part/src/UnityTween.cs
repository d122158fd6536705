using UnityEngine;

/// <summary>
/// Moves its transform in a straight line to a world position over a time, a step each frame. A
/// new move replaces the running one from where the transform is; StopTweenById leaves the
/// transform where it is.
/// </summary>
[System.Serializable]
public class UnityTween : MonoBehaviour
{
	TweenPositionObject Moving;
	Vector3 FromPos;
	float StartTime;

	public virtual void TweenPosition(TweenPositionObject _tween)
	{
		Moving = _tween;
		FromPos = transform.position;
		StartTime = Time.time;
		// A zero time lands at once.
		if (_tween.totalTime <= 0)
			step();
	}

	public virtual void StopTweenById(string _id)
	{
		if (Moving != null && Moving.id == _id)
			Moving = null;
	}

	public virtual void Update()
	{
		if (Moving != null)
			step();
	}

	void step()
	{
		float t = Moving.totalTime <= 0 ? 1f : Mathf.Clamp01((Time.time - StartTime) / Moving.totalTime);
		transform.position = Vector3.Lerp(FromPos, Moving.tweenValue, t);
		if (t >= 1f)
			Moving = null;
	}
}
