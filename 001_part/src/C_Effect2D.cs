/*
 * Spawns a 2D battle effect from a Resources prefab under a parent at a given x and y; no model or
 * messenger is created. The effect name arrives as an object and is coerced to a string before
 * loading.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_Effect2D : ControlBase
{
	public C_Effect2D()
	{
	}

	public virtual void Build(NotificationCenter _perDefinedMsger, object _effectName, UnityEngine.Vector2 _pos, UnityEngine.Transform _parent)
	{
		base.name = "M_Effect2D";
		viewer = BuildView((string)RuntimeServices.Coerce(_effectName, typeof(string)), _parent, _pos);
	}

	public virtual UnityEngine.GameObject BuildView(string _effectName, UnityEngine.Transform _parent, UnityEngine.Vector2 _pos)
	{
		SceneConfig sceneConfig = SceneConfig.instance();
		// The prefab path is "BattleEffect/" followed by the effect name.
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("BattleEffect/" + _effectName));
		gameObject.transform.parent = _parent;
		// Vector3 is a struct, so each axis is changed on a copy that is then written back. For
		// example, _pos (120, -40) yields local position (120, -40, 0).
		UnityEngine.Vector3 effectPos = gameObject.transform.localPosition;
		effectPos.x = _pos.x;
		gameObject.transform.localPosition = effectPos;
		effectPos = gameObject.transform.localPosition;
		effectPos.y = _pos.y;
		gameObject.transform.localPosition = effectPos;
		effectPos = gameObject.transform.localPosition;
		effectPos.z = 0f;
		gameObject.transform.localPosition = effectPos;
		return gameObject;
	}
}
