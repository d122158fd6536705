/*
 * Builds the fire fighting explanation view on layer 3, wires its model, and calls Init only after
 * Viewer and Msger are set.
 */
using System;

[System.Serializable]
public class C_FireFightingExplain : ControlBase
{
	public C_FireFightingExplain()
	{
	}

	public override void Build(NotificationCenter _perDefinedMsger)
	{
		base.name = "M_FireFightingExplain";
		viewer = BuildView("V_FireFightingExplain", 3);
		modeler = BuildModel("M_FireFightingExplain");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_FireFightingExplain component = modeler.GetComponent<M_FireFightingExplain>();
		component.Viewer = viewer.GetComponent<V_FireFightingExplain>();
		component.Msger = msger;
		component.Init();
	}
}
