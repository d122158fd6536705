/*
 * Builds the everyday activity panel on layer 6 and wires the M_EverydayActivity model to its view
 * and messenger; teardown uses the base Destroy.
 */
using System;
using haxe.lang;

[System.Serializable]
public class C_EverydayActivity : ControlBase
{
	public C_EverydayActivity()
	{
	}

	public override void Build(NotificationCenter _perDefinedMsger)
	{
		base.name = "M_EverydayActivity";
		viewer = BuildView("V_EverydayActivity", 6);
		modeler = BuildModel("M_EverydayActivity");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_EverydayActivity component = modeler.GetComponent<M_EverydayActivity>();
		component.Viewer = viewer.GetComponent<V_EverydayActivity>();
		component.Msger = msger;
	}

	public override void Destroy()
	{
		base.Destroy();
	}
}
