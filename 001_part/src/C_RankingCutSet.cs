/*
 * Connects a view the caller supplies to a new M_RankingCutSet model placed under _parentObj. The
 * model receives whichever ViewBase component the view carries.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_RankingCutSet: ControlBase {
	
	public C_RankingCutSet(){
	}
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  GameObject _viewer ,  Transform _parentObj){
		viewer = _viewer;
		name = "M_RankingCutSet";
		modeler = BuildModelChild("M_RankingCutSet", _parentObj);
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_RankingCutSet m = modeler.GetComponent<M_RankingCutSet>();
		m.Viewer = viewer.GetComponent<ViewBase>();
		m.Msger = _m;
	}
	
	public virtual GameObject BuildModelChild(string _ModelName ,  Transform _parentObj){
		// The object name is fixed here; _ModelName only chooses which component is added by type
		// name.
		GameObject modelObj = new GameObject("M_RankingCutSet");
		modelObj.AddComponent(_ModelName);
		modelObj.transform.parent = _parentObj;
		return modelObj;
	}
}
