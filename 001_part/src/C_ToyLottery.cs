/*
 * Pairs an existing view with a model made by BuildModel and connects the model to the view
 * component and to the messenger.
 */
using UnityEngine;
using System;

[Serializable]
public class C_ToyLottery:ControlBase
{
	public C_ToyLottery()
	{
	}
	
	public virtual void Build(NotificationCenter _perDefinedMsger, GameObject _viewer)
	{
		name = "M_ToyLottery";
		
		viewer = _viewer;
		
		modeler = BuildModel("M_ToyLottery");
		
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		
		M_ToyLottery model = modeler.GetComponent<M_ToyLottery>();
		
		model.Viewer = viewer.GetComponent<V_ToyLottery>();
		
		model.Msger = msger;
	}
}
