/*
 * Builds the V_BagGoodsCombine view on layer 2 with its M_BagGoodsCombine model and messenger.
 * Hide forwards to the model, so Build must have run first.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class C_BagGoodsCombine : ControlBase {

	private M_BagGoodsCombine _model;

	public C_BagGoodsCombine() {
	}

	public override void Build( NotificationCenter _perDefinedMsger ) {
		// The name only matters from BuildModel on, where it names the model GameObject.
		this.viewer = this.BuildView( "V_BagGoodsCombine" , 2 );
		this.name = "M_BagGoodsCombine";
		this.modeler = this.BuildModel( "M_BagGoodsCombine" );
		NotificationCenter msger = this.BuildMsger( _perDefinedMsger );
		this._model = this.modeler.GetComponent<M_BagGoodsCombine>();
		this._model.Viewer = (V_BagGoodsCombine)this.viewer.GetComponent<V_BagGoodsCombine>();
		this._model.Msger = msger;
	}

	public virtual void Show( int _type ) {
	}

	public virtual void Hide() {
		this._model.Hide();
	}

}
