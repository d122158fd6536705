/*
 * Attaches an M_Mugai model to a given view and moves the model under _modelParent. After wiring,
 * it calls Init with _id last, once Viewer and Msger are set.
 */
using UnityEngine;  

[System.Serializable]
public class C_Mugai : ControlBase {
	
	public virtual void Build(
		NotificationCenter _perDefinedMsger,
		GameObject _viewer,
		GameObject _modelParent,
		int _id
		){
		this.name = "M_Mugai";
		this.viewer = _viewer; 
		this.modeler = this.BuildModel("M_Mugai");
		this.modeler.transform.parent = _modelParent.transform;
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		M_Mugai _model = this.modeler.GetComponent<M_Mugai>();
		_model.Viewer = this.viewer.GetComponent<V_Mugai>();
		_model.Msger = msger;
		_model.Init(_id);
	}
	
}
