using System;
using UnityEngine;

/// <summary>
/// Connects a settings view the caller supplies to a new M_SettingCommit model under parentObj, and
/// keeps the model for teardown. Destroy needs Build to have run, and it destroys the supplied view
/// as well as the model object.
/// </summary>
[System.Serializable]
public class C_SettingCommit: ControlBase {
	
	public C_SettingCommit(){
	}
	private M_SettingCommit _model;
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  GameObject _view ,  Transform parentObj){
		viewer = _view;
		name = "M_SettingCommit";
		modeler = BuildModelChild("M_SettingCommit", parentObj);
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_SettingCommit>();
		_model.Viewer = viewer.GetComponent<V_SettingPage>();
		_model.Msger = _m;
	}
	
	public virtual GameObject BuildModelChild(string _ModelName ,  Transform parentObj){
		GameObject modelObj = new GameObject("M_SettingCommit");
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
