/*
 * Sets up a common tip control, either by creating a new view or by taking over an existing view
 * object, then pairing it with a fresh model object and a messenger. Both build paths end the same
 * way: the model's M_CommonTip component is given the view's V_CommonTip component and the
 * messenger. DestroyModel removes only the model and keeps the view object alive but inactive.
 */
using System;

[System.Serializable]
public class C_CommonTip : ControlBase
{
	public C_CommonTip()
	{
	}

	public virtual void Build(NotificationCenter _perDefinedMsger, string viewName, int _layer)
	{
		base.name = "CommonTipControl";
		viewer = BuildView(viewName, _layer);
		modeler = BuildModel("M_CommonTip");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_CommonTip component = modeler.GetComponent<M_CommonTip>();
		component.Viewer = viewer.GetComponent<V_CommonTip>();
		component.Msger = msger;
	}

	/// <summary>
	/// Uses the given view object instead of loading one. It is activated and reparented before the
	/// model is wired to it.
	/// </summary>
	public virtual void Build_Set(NotificationCenter _perDefinedMsger, UnityEngine.GameObject _view, UnityEngine.Transform _parent)
	{
		base.name = "CommonTipControl";
		viewer = _view;
		viewer.SetActive(true);
		viewer.transform.parent = _parent;
		modeler = BuildModel("M_CommonTip");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_CommonTip component = modeler.GetComponent<M_CommonTip>();
		component.Viewer = viewer.GetComponent<V_CommonTip>();
		component.Msger = msger;
	}

	public virtual void DestroyModel()
	{
		UnityEngine.Object.Destroy(modeler);
		// The view is deactivated rather than destroyed, so the same object still exists for a
		// later Build_Set call.
		viewer.SetActive(false);
	}
}
