/*
 * Creates the M_RankingItem model for one ranking row under _parentObj. It links the model to the
 * row's V_Ranking view and a messenger, then passes the row number and the drag-back object to the
 * model.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_RankingItem: ControlBase {
	
	public C_RankingItem(){
	}
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  GameObject _viewer ,  Transform _parentObj ,  GameObject _dragBackObj ,  int _num){
		viewer = _viewer;
		name = "M_RankingItem";
		modeler = BuildModelChild("M_RankingItem", _parentObj);
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_RankingItem m = modeler.GetComponent<M_RankingItem>();
		m.Viewer = viewer.GetComponent<V_Ranking>();
		m.Msger = _m;
		
		// These setters run after Viewer and Msger are assigned, so the model already holds both
		// when it receives the number and the drag-back object.
		m.setNum(_num);
		m.set_drag_back(_dragBackObj);
	}
	
	public virtual GameObject BuildModelChild(string _ModelName ,  Transform _parentObj){
		GameObject modelObj = new GameObject("M_RankingItem");
		modelObj.AddComponent(_ModelName);
		modelObj.transform.parent = _parentObj;
		return modelObj;
	}
}
