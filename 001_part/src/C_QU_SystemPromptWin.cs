/*
 * Builds the system prompt window from the "V_QU_SystemPromptWin" view and an M_QU_SystemPromptWin
 * model. Init is called only after the model's view and messenger are both set.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_QU_SystemPromptWin: ControlBase {
	
	public C_QU_SystemPromptWin(){
	}
	
	public override void Build(NotificationCenter _perDefinedMsger){
		name = "M_QU_SystemPromptWin";
		viewer = BuildView("V_QU_SystemPromptWin", 3);
		modeler = BuildModel("M_QU_SystemPromptWin");
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_QU_SystemPromptWin m = modeler.GetComponent<M_QU_SystemPromptWin>();
		m.Viewer = viewer.GetComponent<V_QU_SystemPromptWin>();
		m.Msger = _m;
		m.Init();
		
	}
}
