/*
 * Builds the dan soul description container on layer 2 and hands the caller's data to its model.
 */
using System;

[System.Serializable]
public class C_DanSoulDesContainer : ControlBase
{
	public C_DanSoulDesContainer()
	{
	}

	public virtual void Build(NotificationCenter _perDefinedMsger, object _data)
	{
		base.name = "M_DanSoulDesContainer";
		viewer = BuildView("V_DanSoulDesContainer", 2);
		modeler = BuildModel("M_DanSoulDesContainer");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_DanSoulDesContainer component = modeler.GetComponent<M_DanSoulDesContainer>();
		component.Viewer = viewer.GetComponent<V_DanSoulDesContainer>();
		component.Msger = msger;
		// Init runs last, after Viewer and Msger are assigned, so the model can already reach both
		// while it reads _data.
		component.Init(_data);
	}
}
