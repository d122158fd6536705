using System;
using UnityEngine;

/// <summary>
/// Builds the special service pack screen from the "V_ServicePacks_Special" view and an
/// M_ServicePacks_Special model, and links them through a messenger.
/// </summary>
[System.Serializable]
public class C_ServicePacks_Special: ControlBase {
	
	public C_ServicePacks_Special(){
	}
	
	public override void Build(NotificationCenter _perDefinedMsger){
		name = "M_ServicePacks_Special";
		viewer = BuildView("V_ServicePacks_Special", 4);
		modeler = BuildModel("M_ServicePacks_Special");
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_ServicePacks_Special m = modeler.GetComponent<M_ServicePacks_Special>();
		m.Viewer = viewer.GetComponent<V_ServicePacks_Special>();
		m.Msger = _m;
	}
}
