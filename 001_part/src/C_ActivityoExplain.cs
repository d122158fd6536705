/*
 * Builds the V_ActivityoExplain view on layer 7, a model object with M_ActivityoExplain, and a
 * messenger. It wires the view and messenger into the model and keeps the model in _model. Destroy
 * only defers to ControlBase.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class C_ActivityoExplain : ControlBase {

	public M_ActivityoExplain _model;

	public C_ActivityoExplain() {
	}

	public override void Build( NotificationCenter _perDefinedMsger ) {
		this.name = "M_ActivityoExplain";
		this.viewer = this.BuildView( "V_ActivityoExplain" , 7 );
		this.modeler = this.BuildModel( "M_ActivityoExplain" );
		NotificationCenter msger = this.BuildMsger( _perDefinedMsger );
		this._model = this.modeler.GetComponent<M_ActivityoExplain>();
		this._model.Viewer = (V_ActivityoExplain)this.viewer.GetComponent<V_ActivityoExplain>();
		this._model.Msger = msger;
	}

	public override void Destroy() {
		base.Destroy();
	}

}
