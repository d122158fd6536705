/*
 * Attaches an edit text model to a view object supplied by the caller and exposes two calls that
 * forward to that model. Build must run first, because setEnabled and GetContent use _model, which
 * only Build assigns.
 */
using System;

[System.Serializable]
public class C_EditText : ControlBase
{
	public M_EditText _model;

	public C_EditText()
	{
	}

	public virtual void Build(NotificationCenter _perDefinedMsger, UnityEngine.GameObject _viewer, UnityEngine.Transform _parentObj)
	{
		viewer = _viewer;
		base.name = "M_EditText";
		modeler = BuildModelChild("M_EditText", _parentObj);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_EditText>();
		_model.Viewer = viewer.GetComponent<V_EditText>();
		_model.Msger = msger;
	}

	/// <summary>
	/// The new object is always named M_EditText; the component added comes from _ModelName, and
	/// the object is parented to _parentObj.
	/// </summary>
	public virtual UnityEngine.GameObject BuildModelChild(string _ModelName, UnityEngine.Transform _parentObj)
	{
		UnityEngine.GameObject gameObject = new UnityEngine.GameObject("M_EditText");
		gameObject.AddComponent(_ModelName);
		gameObject.transform.parent = _parentObj;
		return gameObject;
	}

	public virtual void setEnabled(bool boo, int _length)
	{
		_model.setEnabled(boo, _length);
	}

	public virtual string GetContent()
	{
		return _model.GetContent();
	}
}
