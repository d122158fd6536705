/*
 * Controls one building entry. Build instantiates the view prefab under a view parent, creates the
 * model object under a separate transform and links the two. After that, createMap and
 * createLockMap pass map info and a position through to the model.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongBuilding : ControlBase
{
	/// <summary>
	/// This field is set in Build, so both create methods need Build to have run first.
	/// </summary>
	private M_TongBuilding _model;

	public C_TongBuilding ()
	{
	}

	public virtual void createLockMap(haxe.lang.DynamicObject _info,Vector3 _pos)
	{
		_model.createLockMap(_info,_pos);
	}

	public virtual void createMap(haxe.lang.DynamicObject _info,Vector3 _pos)
	{
		_model.createMap(_info,_pos);
	}

	public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewerParent, Transform _parentObj)
	{
		viewer = BuildViewChild("V_TongBuilding", _viewerParent);
		modeler = BuildModelChild("M_TongBuilding", _parentObj);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_TongBuilding>();
		_model.Viewer = viewer.GetComponent<V_TongBuilding>();
		_model.Msger = msger;
	}

	private GameObject BuildModelChild (string _ModelName, Transform _parentObj)
	{
		GameObject modelChildObj = new GameObject("M_TongBuilding");
		modelChildObj.AddComponent(_ModelName);
		modelChildObj.transform.parent = _parentObj;
		return modelChildObj;
	}

	public virtual GameObject BuildViewChild (string _ViewName, GameObject _parentObj)
	{
		SceneConfig config = SceneConfig.instance();
		GameObject view = (GameObject)GameObject.Instantiate(config.LoadView(_ViewName));
		// The view is only parented and no position is set, so it keeps the world position it got
		// from Instantiate.
		view.transform.parent = _parentObj.transform;
		return view;
	}
}
