/*
 * Links an existing view to a model made by BuildModel. On Destroy, the model's cleanItem runs
 * first and the base teardown runs after it.
 */
using UnityEngine;
using System;

[Serializable]
public class C_ToyComposeDrug:ControlBase
{
	public C_ToyComposeDrug()
	{
	}

	public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewer)
	{
		name = "M_ToyComposeDrug";
		
		viewer = _viewer;
		
		modeler = BuildModel("M_ToyComposeDrug");
		
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		
		M_ToyComposeDrug model = modeler.GetComponent<M_ToyComposeDrug>();
		
		model.Viewer = viewer.GetComponent<V_ToyComposeDrug>();
		
		model.Msger = msger;
	}
	
	public override void Destroy ()
	{
		
		// The model is fetched before base.Destroy, so the component can still be reached when
		// cleanItem is called.
		M_ToyComposeDrug model = modeler.GetComponent<M_ToyComposeDrug>();
		
		model.cleanItem();
		
		base.Destroy ();
	}
}
