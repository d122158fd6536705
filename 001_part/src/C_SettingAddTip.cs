using System;
using UnityEngine;

/// <summary>
/// Connects a settings view the caller supplies to a new M_SettingAddTip model under parentObj, and
/// keeps the model for teardown. Destroy needs Build to have run, and it destroys the supplied view
/// as well as the model object.
/// </summary>
[System.Serializable]
public class C_SettingAddTip: ControlBase {
	
	public C_SettingAddTip(){
	}
	private M_SettingAddTip _model;
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  GameObject _view ,  Transform parentObj){
		viewer = _view;
		name = "M_SettingAddTip";
		modeler = BuildModelChild("M_SettingAddTip", parentObj);
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_SettingAddTip>();
		_model.Viewer = viewer.GetComponent<V_SettingPage>();
		_model.Msger = _m;
	}
	
	public virtual GameObject BuildModelChild(string _ModelName ,  Transform parentObj){
		GameObject modelObj = new GameObject("M_SettingAddTip");
		modelObj.AddComponent(_ModelName);
		modelObj.transform.parent = parentObj;
		return modelObj;
	}
	
	public override void Destroy(){
		// Object.Destroy is deferred until after the current update, so _model can still run
		// Setting_Destroy after these calls.
		UnityEngine.Object.Destroy(modeler);
		UnityEngine.Object.Destroy(viewer);
		_model.Setting_Destroy();
	}
}
