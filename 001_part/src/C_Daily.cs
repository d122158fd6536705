/*
 * Builds the daily panel on layer 7 and wires the M_Daily model to the V_Daily view and a
 * messenger; teardown is left entirely to the base class.
 */
using haxe.lang;

[System.Serializable]
public class C_Daily : ControlBase
{
	public C_Daily()
	{
	}

	public override void Build(NotificationCenter _perDefinedMsger)
	{
		base.name = "M_Daily";
		viewer = BuildView("V_Daily", 7);
		modeler = BuildModel("M_Daily");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_Daily component = modeler.GetComponent<M_Daily>();
		component.Viewer = viewer.GetComponent<V_Daily>();
		component.Msger = msger;
	}

	public override void Destroy()
	{
		base.Destroy();
	}
}
