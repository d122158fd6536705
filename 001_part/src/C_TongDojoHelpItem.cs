/*
 * Wraps a view object that already exists with a new model object under the given parent
 * transform. The setInfo call, with its self flag, is forwarded to that model.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongDojoHelpItem :ControlBase
{
	public string name;
	/// <summary>
	/// This field is assigned in Build, and setInfo depends on it.
	/// </summary>
	private M_TongDojoHelpItem _model;

	public C_TongDojoHelpItem ()
	{
		name = "M_TongDojoHelpItem";
	}

	public virtual void setInfo(System.Object _param,bool _self)
	{
		_model.setInfo(_param,_self);
	}

	public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj)
	{
		viewer = _viewer;
		modeler = BuildModelChild("M_TongDojoHelpItem", _parentObj);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_TongDojoHelpItem>();
		_model.Viewer = viewer.GetComponent<V_TongDojoHelpItem>();
		_model.Msger = msger;
	}

	private GameObject BuildModelChild(string _ModelName, Transform _parentObj)
	{
		GameObject modelChildObj = new GameObject("M_TongDojoHelpItem");
		modelChildObj.AddComponent(_ModelName);
		modelChildObj.transform.parent = _parentObj;
		return modelChildObj;
	}
}
