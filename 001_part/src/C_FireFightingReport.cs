/*
 * Builds the fire fighting report on layer 3, wires its model, and then calls Init with the
 * caller's data.
 */
using System;

[System.Serializable]
public class C_FireFightingReport : ControlBase
{
	public C_FireFightingReport()
	{
	}

	public virtual void Build(NotificationCenter _perDefinedMsger, object _data)
	{
		base.name = "M_FireFightingReport";
		viewer = BuildView("V_FireFightingReport", 3);
		modeler = BuildModel("M_FireFightingReport");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_FireFightingReport component = modeler.GetComponent<M_FireFightingReport>();
		component.Viewer = viewer.GetComponent<V_FireFightingReport>();
		component.Msger = msger;
		component.Init(_data);
	}
}
