using System;
using UnityEngine;

/// <summary>
/// Connects a settings view the caller supplies to a new M_SettingAccount model under parentObj,
/// and keeps the model for teardown. Destroy needs Build to have run, and it destroys the view
/// passed in here as well as the model object.
/// </summary>
[System.Serializable]
public class C_SettingAccount: ControlBase {
	
	public C_SettingAccount(){
	}
	private M_SettingAccount _model;
	
	public virtual void Build(NotificationCenter _perDefinedMsger ,  GameObject _view ,  Transform parentObj){
		viewer = _view;
		name = "M_SettingAccount";
		modeler = BuildModelChild("M_SettingAccount", parentObj);
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_SettingAccount>();
		_model.Viewer = viewer.GetComponent<V_SettingPage>();
		_model.Msger = _m;
	}
	
	public virtual GameObject BuildModelChild(string _ModelName ,  Transform parentObj){
		GameObject modelObj = new GameObject("M_SettingAccount");
		modelObj.AddComponent(_ModelName);
		modelObj.transform.parent = parentObj;
		return modelObj;
	}
	
	public override void Destroy(){
		// Object.Destroy is deferred until after the current frame's update, so _model is still
		// usable when Setting_Destroy runs after both calls.
		UnityEngine.Object.Destroy(modeler);
		UnityEngine.Object.Destroy(viewer);
		_model.Setting_Destroy();
	}
}
