/*
 * Connects a view the caller supplies to a new M_Role model under _parentObj. Once the model's
 * view and messenger are set, it hands _arrObj to the model unchanged through setArrObj.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_Role: ControlBase {
	
	public C_Role(){
	}
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  GameObject _view ,  Transform _parentObj ,  object _arrObj){
		viewer = _view;
		modeler = BuildModelChild("M_Role", _parentObj);
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_Role m = modeler.GetComponent<M_Role>();
		m.Viewer = viewer.GetComponent<V_Role>();
		m.Msger = _m;
		m.setArrObj(_arrObj);
	}
	
	public virtual GameObject BuildModelChild(string _ModelName ,  Transform _parentObj){
		// The object is always named "M_role", whatever _ModelName is; _ModelName only selects the
		// component.
		GameObject modelObj = new GameObject("M_role");
		modelObj.AddComponent(_ModelName);
		modelObj.transform.parent = _parentObj;
		return modelObj;
	}
}
