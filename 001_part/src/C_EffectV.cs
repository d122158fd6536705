/*
 * Spawns a battle effect prefab under a parent, placing it in world or local space depending on a
 * flag, then applying a local rotation. The local z coordinate is always forced to 0 at the end.
 */
using System;
using Boo.Lang.Runtime;

[System.Serializable]
public class C_EffectV : ControlBase
{
	public C_EffectV()
	{
	}

	public virtual void Build(NotificationCenter _perDefinedMsger, object _effectName, UnityEngine.Transform _viewParent, UnityEngine.Vector3 _pos, UnityEngine.Vector3 _rotation, bool _isLocalPosition)
	{
		base.name = "M_EffectV";
		viewer = BuildView((string)RuntimeServices.Coerce(_effectName, typeof(string)), _viewParent, _pos, _rotation, _isLocalPosition);
	}

	/// <summary>
	/// _pos and _rotation arrive boxed and must hold Vector3 values, or the casts below throw.
	/// </summary>
	public virtual UnityEngine.GameObject BuildView(string _effectName, UnityEngine.Transform _parent, object _pos, object _rotation, object _isLocalPosition)
	{
		SceneConfig sceneConfig = SceneConfig.instance();
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("BattleEffect/" + _effectName));
		gameObject.transform.parent = _parent;
		// When the flag is false, _pos is a world position; when it is true, _pos is relative to
		// the parent.
		if (!RuntimeServices.ToBool(_isLocalPosition))
		{
			gameObject.transform.position = (UnityEngine.Vector3)_pos;
		}
		else
		{
			gameObject.transform.localPosition = (UnityEngine.Vector3)_pos;
		}
		gameObject.transform.localEulerAngles = (UnityEngine.Vector3)_rotation;
		// This runs in both modes, so even a world position keeps only its place in the parent's
		// local x and y, with its local z set to 0.
		UnityEngine.Vector3 vector = gameObject.transform.localPosition;
		vector.z = 0f;
		gameObject.transform.localPosition = vector;
		return gameObject;
	}
}
