/*
 * Builds the V_Bag view on layer 5 with its M_Bag model and messenger. Destroy and SetViewerActive
 * reach the model before ControlBase acts on the GameObjects.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class C_Bag : ControlBase {

	private M_Bag _model;

	public C_Bag() {
	}

	public override void Build( NotificationCenter _perDefinedMsger ) {
		// The view can be built before name is set, because only BuildModel reads name.
		this.viewer = this.BuildView( "V_Bag" , 5 );
		this.name = "M_Bag";
		this.modeler = this.BuildModel( "M_Bag" );
		NotificationCenter msger = this.BuildMsger( _perDefinedMsger );
		this._model = this.modeler.GetComponent<M_Bag>();
		this._model.Viewer = (V_Bag)this.viewer.GetComponent<V_Bag>();
		this._model.Msger = msger;
	}

	public override void Destroy() {
		this._model.Destroy();
		base.Destroy();
	}

	public override void SetViewerActive( bool _active ) {
		this._model.SetViewerActive( _active );
		base.SetViewerActive( _active );
	}

}
