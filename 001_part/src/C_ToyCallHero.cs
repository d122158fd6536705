/*
 * Pairs an existing view with a model made by BuildModel. On Destroy, the model clears its items
 * before the base teardown runs.
 */
using UnityEngine;
using System;

[Serializable]
public class C_ToyCallHero:ControlBase
{
	public C_ToyCallHero()
	{
	}

	public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewer)
	{
		name = "M_ToyCallHero";
		
		viewer = _viewer;
		
		modeler = BuildModel("M_ToyCallHero");
		
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		
		M_ToyCallHero model = modeler.GetComponent<M_ToyCallHero>();
		
		model.Viewer = viewer.GetComponent<V_ToyCallHero>();
		
		model.Msger = msger;
	}
	
	public override void Destroy ()
	{
		
		// This needs Build to have run first. If modeler is still null, this line throws
		// NullReferenceException.
		M_ToyCallHero model = modeler.GetComponent<M_ToyCallHero>();
		
		model.cleanItem();
		
		base.Destroy ();
	}
}
