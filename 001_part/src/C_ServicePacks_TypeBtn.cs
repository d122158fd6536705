using System;
using UnityEngine;

/// <summary>
/// Creates one type button. The view is instantiated from the "V_ServicePacks_TypeBtn" asset under
/// _parent, and the model is kept in _model. Set_Button_Name can only be used after Build.
/// </summary>
[System.Serializable]
public class C_ServicePacks_TypeBtn: ControlBase {
	
	public C_ServicePacks_TypeBtn(){
	}
	private M_ServicePacks_TypeBtn _model;
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  Transform _parent){
		name = "M_ServicePacks_TypeBtn";
		viewer = BuildViewChild("V_ServicePacks_TypeBtn", _parent);
		modeler = BuildModel("M_ServicePacks_TypeBtn");
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_ServicePacks_TypeBtn>();
		_model.Viewer = viewer.GetComponent<V_ServicePacks_TypeBtn>();
		_model.Msger = _m;
	}
	
	private GameObject BuildViewChild(string _ViewName ,  Transform _parent){
		SceneConfig sceneConfig = SceneConfig.instance();
		GameObject vi = UnityEngine.Object.Instantiate(sceneConfig.LoadView(_ViewName)) as GameObject;
		vi.transform.parent = _parent;
		return vi;
	}
	
	/// <summary>
	/// Moves the button to _pos, then forwards the index and the item array to the model unchanged.
	/// </summary>
	public virtual void Set_Button_Name(Vector3 _pos ,  int _index ,  object _iteamArr){
		viewer.transform.localPosition = _pos;
		_model.Set_Button_Name(_index, _iteamArr);
	}
}
