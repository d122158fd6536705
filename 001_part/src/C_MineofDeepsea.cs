/*
 * Builds the deep-sea mine screen from a named view and model and wires them. The model is held
 * only in a local, and Destroy simply defers to the base class.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_MineofDeepsea : ControlBase {
	
	public override void Build (
		NotificationCenter _perDefinedMsger
		) {
		this.name = "M_MineofDeepsea";
		this.viewer = this.BuildView("V_MineofDeepsea", RuntimeServices.UnboxInt32(6));
		this.modeler = this.BuildModel("M_MineofDeepsea");
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		M_MineofDeepsea _model = this.modeler.GetComponent<M_MineofDeepsea>();
		_model.Viewer = this.viewer.GetComponent<V_MineofDeepsea>();
		_model.Msger = msger;
	}

	public override void Destroy () {
		base.Destroy();
	}
}
