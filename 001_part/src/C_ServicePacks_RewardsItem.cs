/*
 * Creates one reward item. Its view is instantiated from the "V_ServicePacks_RewardsItem" asset
 * under _parent, and its model is kept in _model. Set_infoData fills the item and Set_Position
 * places it, and both need Build to have run first because they use _model and viewer.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_ServicePacks_RewardsItem: ControlBase {
	
	public C_ServicePacks_RewardsItem(){
	}
	private M_ServicePacks_RewardsItem _model;
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  Transform _parent){
		name = "M_ServicePacks_RewardsItem";
		viewer = BuildViewChild("V_ServicePacks_RewardsItem", _parent);
		modeler = BuildModel("M_ServicePacks_RewardsItem");
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_ServicePacks_RewardsItem>();
		_model.Viewer = viewer.GetComponent<V_ServicePacks_RewardsItem>();
		_model.Msger = _m;
	}
	
	private GameObject BuildViewChild(string _ViewName ,  Transform _parent){
		SceneConfig sceneConfig = SceneConfig.instance();
		GameObject vi = UnityEngine.Object.Instantiate(sceneConfig.LoadView(_ViewName)) as GameObject;
		// Parenting keeps the view's world position, and Set_Position sets the local position
		// later.
		vi.transform.parent = _parent;
		return vi;
	}
	
	public virtual void Set_infoData(Slip drag_back_obj ,  bool isClick ,  int type ,  object Info){
		_model.create_item(drag_back_obj, isClick, type, Info);
	}
	
	public virtual void Set_Position(int i ,  Vector3 _pos){
		// The index makes the object name distinct, for example i = 3 gives
		// "V_ServicePacks_RewardsItem3".
		viewer.name = ("V_ServicePacks_RewardsItem" + i);
		viewer.transform.localPosition = _pos;
	}
}
