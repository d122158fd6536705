/*
 * Builds one fire fighting report row. The view goes under one parent at a local position, and the
 * model goes under a separate parent object. The row data is coerced to DynamicObject before it is
 * passed to the model's Init.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_FireFightingReportItem : ControlBase
{
	public C_FireFightingReportItem()
	{
	}

	public virtual void Build(NotificationCenter _perDefinedMsger, object data, UnityEngine.GameObject _viewParent, UnityEngine.GameObject _modelParent, UnityEngine.Vector3 _pos)
	{
		base.name = "M_FireFightingReportItem";
		viewer = BuildView("V_FireFightingReportItem", 3);
		viewer.transform.parent = _viewParent.transform;
		// Applied after reparenting, so _pos is local to _viewParent.
		viewer.transform.localPosition = _pos;
		modeler = BuildModel("M_FireFightingReportItem");
		modeler.transform.parent = _modelParent.transform;
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_FireFightingReportItem component = modeler.GetComponent<M_FireFightingReportItem>();
		component.Viewer = viewer.GetComponent<V_FireFightingReportItem>();
		component.Msger = msger;
		component.Init((DynamicObject)RuntimeServices.Coerce(data, typeof(DynamicObject)));
	}
}
