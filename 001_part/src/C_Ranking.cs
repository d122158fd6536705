/*
 * Builds the ranking screen from the "V_Ranking" view and an M_Ranking model, and keeps the model
 * in _model so Destroy can tear it down.
 */
using System;
using UnityEngine;

[System.Serializable]
public class C_Ranking: ControlBase {
	
	public C_Ranking(){
	}
	private M_Ranking _model;
	
	public override void Build(NotificationCenter _perDefinedMsger){
		viewer = BuildView("V_Ranking", 5);
		name = "M_Ranking";
		modeler = BuildModel("M_Ranking");
		NotificationCenter _m  = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_Ranking>();
		_model.Viewer = viewer.GetComponent<V_Ranking>();
		_model.Msger = _m;
	}
	
	/// <summary>
	/// Build must run first, otherwise _model is null. The model's own Destroy runs before both
	/// GameObjects are handed to Unity for destruction.
	/// </summary>
	public override void Destroy(){
		_model.Destroy();
		UnityEngine.Object.Destroy(modeler);
		UnityEngine.Object.Destroy(viewer);
	}
}
