/*
 * Attaches a new model object, under a given transform, to a view object that already exists.
 * Later type and data updates are forwarded to that model.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongBall :ControlBase
{
	public string name;
	/// <summary>
	/// This field is filled by Build. SetType and SetData throw NullReferenceException if they are
	/// called before Build.
	/// </summary>
	private M_TongBall _model;

	public C_TongBall ()
	{
		name = "M_TongBall";
	}

	public virtual void SetType(int _type)
	{
		_model.SetType(_type);
	}

	public virtual void SetData(System.Object _data, bool flag)
	{
		_model.SetData(_data, flag);
	}

	public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj)
	{
		viewer = _viewer;
		modeler = BuildModelChild("M_TongBall", _parentObj);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_TongBall>();
		_model.Viewer = viewer.GetComponent<V_TongBall>();
		_model.Msger = msger;
	}

	private GameObject BuildModelChild (string _ModelName, Transform _parentObj)
	{
		GameObject modelChildObj = new GameObject("M_TongBall");
		modelChildObj.AddComponent(_ModelName);
		modelChildObj.transform.parent = _parentObj;
		return modelChildObj;
	}
}
