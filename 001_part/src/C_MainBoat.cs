/*
 * Creates the main boat screen from a named view and model and links the model to the view's
 * V_MainBoat component and a messenger. On teardown the model's M_Destroy runs before the base
 * class.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class C_MainBoat : ControlBase {
	
	private M_MainBoat _model;
	
	public override void Build (NotificationCenter _perDefinedMsger) {
		this.name = "M_MainBoat";
		this.viewer = this.BuildView("V_MainBoat", RuntimeServices.UnboxInt32(9));
		this.modeler = this.BuildModel("M_MainBoat");
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_MainBoat>();
		this._model.Viewer = this.viewer.GetComponent<V_MainBoat>();
		this._model.Msger = msger;
	}
	
	public override void Destroy () {
		this._model.M_Destroy();
		base.Destroy();
	}
}
