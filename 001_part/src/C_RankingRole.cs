/*
 * Prepares a role view for the ranking screen. The view's transform is passed with 9 to
 * Role_Operation.change_layer, then a new M_RankingRole model is created under _parentObj and
 * linked to the view's V_Ranking component and a messenger.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_RankingRole: ControlBase {
	
	public C_RankingRole(){
	}
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  GameObject _viewer ,  Transform _parentObj){
		viewer = _viewer;
		Role_Operation.change_layer(9, viewer.transform);
		name = "M_RankingRole";
		modeler = BuildModelChild("M_RankingRole", _parentObj);
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		M_RankingRole m = modeler.GetComponent<M_RankingRole>();
		m.Viewer = viewer.GetComponent<V_Ranking>();
		m.Msger = _m;
	}
	
	public virtual GameObject BuildModelChild(string _ModelName ,  Transform _parentObj){
		// The name is fixed regardless of _ModelName, which only selects the component.
		GameObject modelObj = new GameObject("M_RankingRole");
		modelObj.AddComponent(_ModelName);
		modelObj.transform.parent = _parentObj;
		return modelObj;
	}
}
