/*
 * Builds one fire fighting item, with its own overloads placing the view and the model under
 * separate parents. The view comes from SceneConfig.LoadView and is set at a local position. The
 * model object is named after its component. Once Viewer and Msger are wired, the item data and
 * the Slip are passed to the model's Init.
 */
using System;

[System.Serializable]
public class C_FireFighting_Item : ControlBase
{
	public C_FireFighting_Item()
	{
	}

	public virtual void Build(NotificationCenter _perDefinedMsger, haxe.lang.DynamicObject _data, UnityEngine.Transform _viewParent, UnityEngine.Transform _modelParent, object _position, Slip _slip)
	{
		base.name = "M_FireFighting_Item";
		// _position must hold a boxed Vector3, or this cast throws.
		viewer = BuildView("V_FireFighting_Item", (UnityEngine.Vector3)_position, _viewParent);
		modeler = BuildModel("M_FireFighting_Item", _modelParent);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_FireFighting_Item component = modeler.GetComponent<M_FireFighting_Item>();
		component.Viewer = viewer.GetComponent<V_FireFighting_Item>();
		component.Msger = msger;
		component.Init(_data, _slip);
	}

	public virtual UnityEngine.GameObject BuildView(string _viewName, UnityEngine.Vector3 _position, UnityEngine.Transform _parent)
	{
		SceneConfig sceneConfig = SceneConfig.instance();
		// Unlike the base BuildView, this takes no layer argument and places the new instance
		// directly under _parent at _position.
		UnityEngine.GameObject gameObject = (UnityEngine.GameObject)UnityEngine.Object.Instantiate((UnityEngine.Object)sceneConfig.LoadView(_viewName));
		gameObject.transform.parent = _parent;
		gameObject.transform.localPosition = _position;
		return gameObject;
	}

	public virtual UnityEngine.GameObject BuildModel(string _name, UnityEngine.Transform _parent)
	{
		// The object name and the component type name are both _name, so the model object is named
		// after its component.
		UnityEngine.GameObject gameObject = new UnityEngine.GameObject(_name);
		gameObject.AddComponent(_name);
		gameObject.transform.parent = _parent;
		return gameObject;
	}
}
