/*
 * Builds the toy screen's view and model and links them. Destroy lets the model clean up its
 * children before the base teardown runs.
 */
using UnityEngine;
using System;

[Serializable]
public class C_Toy:ControlBase
{
	
	public C_Toy()
	{
	}

	public override void Build(NotificationCenter _perDefinedMsger)
	{
		name = "M_Toy";
		
		viewer = BuildView("V_Toy", 4);
		
		modeler = BuildModel("M_Toy");
		
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		
		M_Toy model = modeler.GetComponent<M_Toy>();
		
		model.Viewer = viewer.GetComponent<V_Toy>();
		
		model.Msger = msger;
	}

	public override void Destroy ()
	{
		// The model is looked up while modeler still exists, which is why this step comes before
		// base.Destroy.
		M_Toy model = modeler.GetComponent<M_Toy>();
		
		model.CleanChild();
		
		base.Destroy ();
	}
}
