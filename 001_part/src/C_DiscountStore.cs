/*
 * Builds the discount store on layer 4 and wires its model to the view and a messenger.
 */
using System;

[System.Serializable]
public class C_DiscountStore : ControlBase
{
	private M_DiscountStore _model;

	public C_DiscountStore()
	{
	}

	public override void Build(NotificationCenter _perDefinedMsger)
	{
		viewer = BuildView("V_DiscountStore", 4);
		base.name = "M_DiscountStore";
		modeler = BuildModel("M_DiscountStore");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_DiscountStore component = modeler.GetComponent<M_DiscountStore>();
		component.Viewer = viewer.GetComponent<V_DiscountStore>();
		component.Msger = msger;
	}

	/// <summary>
	/// Destroys the model and view objects directly instead of going through the base Destroy.
	/// </summary>
	public override void Destroy()
	{
		UnityEngine.Object.Destroy(modeler);
		UnityEngine.Object.Destroy(viewer);
	}
}
