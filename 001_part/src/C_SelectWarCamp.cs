/*
 * Builds the war camp selection screen from the "V_SelectWarCamp" view and an M_SelectWarCamp
 * model, and links them through a messenger.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_SelectWarCamp: ControlBase {
	
	public C_SelectWarCamp(){
	}
	
	public override void Build(NotificationCenter _perDefinedMsger){
		name = "M_SelectWarCamp";
		viewer = BuildView("V_SelectWarCamp", 6);
		modeler = BuildModel("M_SelectWarCamp");
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_SelectWarCamp m = modeler.GetComponent<M_SelectWarCamp>();
		m.Viewer = viewer.GetComponent<V_SelectWarCamp>();
		m.Msger = _m;
	}
	
	/// <summary>
	/// Only delegates to the base teardown.
	/// </summary>
	public override void Destroy(){
		base.Destroy();
	}
}
