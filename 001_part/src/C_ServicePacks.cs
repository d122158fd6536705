/*
 * Builds the service packs screen from the "V_ServicePacks" view and an M_ServicePacks model. The
 * model is kept in _model.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_ServicePacks: ControlBase {
	
	public C_ServicePacks(){
	}
	private M_ServicePacks _model;
	
	public override void Build(NotificationCenter _perDefinedMsger){
		name = "M_ServicePacks";
		viewer = BuildView("V_ServicePacks", 5);
		modeler = BuildModel("M_ServicePacks");
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_ServicePacks>();
		_model.Viewer = viewer.GetComponent<V_ServicePacks>();
		_model.Msger = _m;
	}
}
