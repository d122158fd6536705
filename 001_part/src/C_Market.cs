/*
 * Builds the market screen from a named view and model and wires the model to V_Market and a
 * messenger. The model's M_Destroy runs before the base teardown.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_Market : ControlBase {
	
	private M_Market _model;
	
	public override void Build (NotificationCenter _perDefinedMsger) {
		this.name = "M_Market";
		this.viewer = this.BuildView("V_Market", RuntimeServices.UnboxInt32(6));
		this.modeler = this.BuildModel("M_Market");
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_Market>();
		this._model.Viewer = this.viewer.GetComponent<V_Market>();
		this._model.Msger = msger;
	}

	public override void Destroy () {
		this._model.M_Destroy();
		base.Destroy();
	}
}
