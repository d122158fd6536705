/*
 * Builds the recharge package screen from the "V_RechargePackage" view and an M_RechargePackage
 * model, and links the model to its V_RechargePackage component and a messenger.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_RechargePackage: ControlBase {
	
	public C_RechargePackage(){
	}
	private M_RechargePackage _model;
	
	public override void Build(NotificationCenter _perDefinedMsger){
		name = "M_RechargePackage";
		viewer = BuildView("V_RechargePackage", 5);
		modeler = BuildModel("M_RechargePackage");
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_RechargePackage m = modeler.GetComponent<M_RechargePackage>();
		m.Viewer = viewer.GetComponent<V_RechargePackage>();
		m.Msger = _m;
	}
}
