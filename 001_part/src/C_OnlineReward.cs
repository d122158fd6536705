/*
 * Builds the online reward screen from a named view and model and wires the model to
 * V_OnlineReward and a messenger.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_OnlineReward : ControlBase {
	private M_OnlineReward _model;
	public override void Build(NotificationCenter _perDefinedMsger) {
		this.viewer = this.BuildView("V_OnlineReward", RuntimeServices.UnboxInt32(5));
		this.name = "M_OnlineReward";
		this.modeler = this.BuildModel("M_OnlineReward");
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		M_OnlineReward _model = this.modeler.GetComponent<M_OnlineReward>();
		_model.Viewer = this.viewer.GetComponent<V_OnlineReward>();
		_model.Msger = msger;
	}
}
