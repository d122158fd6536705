/*
 * Builds the recharge screen from the "V_Recharge" view and an M_Recharge model, and links the
 * model to its V_Recharge component and a messenger.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_Recharge: ControlBase {
	
	public C_Recharge(){
	}
	private M_Recharge _model;
	
	public override void Build(NotificationCenter _perDefinedMsger){
		name = "M_Recharge";
		viewer = BuildView("V_Recharge", 3);
		modeler = BuildModel("M_Recharge");
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_Recharge m = modeler.GetComponent<M_Recharge>();
		m.Viewer = viewer.GetComponent<V_Recharge>();
		m.Msger = _m;
	}
}
