/*
 * Attaches a new M_QualificationUpgrade model to a view the caller supplies. The model object is
 * moved under _parent, or left at the root if _parent is not a Transform, then linked to the
 * V_QualificationUpgrade view and a messenger and initialised.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_QualificationUpgrade: ControlBase {
	
	public C_QualificationUpgrade(){
	}
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  object _viewer ,  object _parent){
		name = "M_QualificationUpgrade";
		viewer = (_viewer as UnityEngine.GameObject);
		modeler = BuildModel("M_QualificationUpgrade");
		modeler.transform.parent = (_parent as Transform);
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_QualificationUpgrade m = modeler.GetComponent<M_QualificationUpgrade>();
		m.Viewer = viewer.GetComponent<V_QualificationUpgrade>();
		m.Msger = _m;
		
		m.Init();
		
	}
}
