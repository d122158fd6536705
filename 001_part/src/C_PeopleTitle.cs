/*
 * Builds the people-title panel from the "V_PeopleTitle" view and an M_PeopleTitle model. It links
 * the model to its view and messenger, then calls Init last.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_PeopleTitle: ControlBase {
	
	public C_PeopleTitle(){
	}
	
	public override void Build(NotificationCenter _perDefinedMsger){
		name = "M_PeopleTitle";
		viewer = BuildView("V_PeopleTitle", 2);
		modeler = BuildModel("M_PeopleTitle");		
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_PeopleTitle m = modeler.GetComponent<M_PeopleTitle>();
		m.Viewer = viewer.GetComponent<V_PeopleTitle>();
		m.Msger = _m;
		m.Init();
	}
	
}
