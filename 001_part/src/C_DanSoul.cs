/*
 * Builds the dan soul screen on layer 5 and connects the M_DanSoul model to its V_DanSoul view and
 * messenger.
 */
using System;

[System.Serializable]
public class C_DanSoul : ControlBase
{
	public C_DanSoul()
	{
	}

	public override void Build(NotificationCenter _perDefinedMsger)
	{
		base.name = "DanSoulControl";
		viewer = BuildView("V_DanSoul", 5);
		modeler = BuildModel("M_DanSoul");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_DanSoul component = modeler.GetComponent<M_DanSoul>();
		component.Viewer = viewer.GetComponent<V_DanSoul>();
		component.Msger = msger;
	}
}
