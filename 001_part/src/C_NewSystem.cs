/*
 * Builds the new-system screen from a named view and model and wires the model to V_NewSystem and
 * a messenger.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_NewSystem : ControlBase {

	public override void Build (
		NotificationCenter _perDefinedMsger
		) {
		this.name = "M_NewSystem";
		this.viewer = this.BuildView("V_NewSystem", RuntimeServices.UnboxInt32(4));
		this.modeler = this.BuildModel("M_NewSystem");
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		M_NewSystem _model = this.modeler.GetComponent<M_NewSystem>();
		_model.Viewer = this.viewer.GetComponent<V_NewSystem>();
		_model.Msger = msger;
	}
		
}
