/*
 * Connects a view the caller already owns to a new M_QU_LiziEffect model, then gives the model the
 * V_QU_LiziEffect view and a messenger before Init.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_QU_LiziEffect: ControlBase {
	
	public C_QU_LiziEffect(){
	}
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  object _viewer ,  object _parent){
		name = "M_QU_LiziEffect";
		viewer = (_viewer as UnityEngine.GameObject);
		modeler = BuildModel("M_QU_LiziEffect");
		// If _parent is not a Transform, the cast gives null and the model stays at the scene
		// root.
		modeler.transform.parent = (_parent as Transform);
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_QU_LiziEffect m = modeler.GetComponent<M_QU_LiziEffect>();
		m.Viewer = viewer.GetComponent<V_QU_LiziEffect>();
		m.Msger = _m;
		
		m.Init();
		
	}
}
