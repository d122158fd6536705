/*
 * Controls one application entry. Build links an existing view to a new model object under a given
 * transform. SetInfo forwards the entry data to that model.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongPlayerApplyItem:ControlBase
{
	public string name;
	/// <summary>
	/// This field is set in Build, and SetInfo throws NullReferenceException if it is called
	/// earlier.
	/// </summary>
	private M_TongPlayerApplyItem _model;

	public C_TongPlayerApplyItem ()
	{
		name = "M_TongPlayerApplyItem";
	}

	public virtual void SetInfo(System.Object _param)
	{
		_model.SetInfo(_param);
	}

	public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj)
	{
		viewer = _viewer;
		modeler = BuildModelChild("M_TongPlayerApplyItem", _parentObj);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_TongPlayerApplyItem>();
		_model.Viewer = viewer.GetComponent<V_TongPlayerApplyItem>();
		_model.Msger = msger;
	}

	private GameObject BuildModelChild(string _ModelName, Transform _parentObj)
	{
		GameObject modelChildObj = new GameObject("M_TongPlayerApplyItem");
		modelChildObj.AddComponent(_ModelName);
		modelChildObj.transform.parent = _parentObj;
		return modelChildObj;
	}
}
