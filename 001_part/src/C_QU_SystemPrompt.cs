/*
 * Builds the system prompt from the "V_QU_SystemPrompt" view and an M_QU_SystemPrompt model. _t is
 * passed to Init as a string, so a non-string _t arrives as null.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_QU_SystemPrompt: ControlBase {
	
	public C_QU_SystemPrompt(){
	}
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  object _t){
		name = "M_QU_SystemPrompt";
		viewer = BuildView("V_QU_SystemPrompt", 5);
		modeler = BuildModel("M_QU_SystemPrompt");
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_QU_SystemPrompt m = modeler.GetComponent<M_QU_SystemPrompt>();
		m.Viewer = viewer.GetComponent<V_QU_SystemPrompt>();
		m.Msger = _m;
		m.Init((_t as string));
		
	}
}
