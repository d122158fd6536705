/*
 * Builds the daily contents view under a given parent at a local offset, then wires its model,
 * which is kept in a public field so callers can reach it after Build.
 */
using System;
using haxe.lang;

[System.Serializable]
public class C_DailyContents : ControlBase
{
	public M_DailyContents _model;

	public C_DailyContents()
	{
	}

	public virtual void Build(NotificationCenter _perDefinedMsger, UnityEngine.Transform parentObj, UnityEngine.Vector3 pos)
	{
		base.name = "M_DailyContents";
		viewer = BuildView("V_DailyContents", 7);
		viewer.transform.parent = parentObj;
		// Set after reparenting, so pos is taken in the parent's space; assigning parent
		// afterwards would keep world position and alter this value.
		viewer.transform.localPosition = pos;
		modeler = BuildModel("M_DailyContents");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_DailyContents>();
		_model.Viewer = viewer.GetComponent<V_DailyContents>();
		_model.Msger = msger;
	}

	public override void Destroy()
	{
		base.Destroy();
	}
}
