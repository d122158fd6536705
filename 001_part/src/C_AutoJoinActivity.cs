/*
 * Builds the V_AutoJoinActivity view on layer 6, a model object with M_AutoJoinActivity, and a
 * messenger. The wired model is stored in the public _model field, which stays null until Build
 * runs.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class C_AutoJoinActivity : ControlBase {

	public M_AutoJoinActivity _model = null;

	public C_AutoJoinActivity() {
	}

	public override void Build( NotificationCenter _perDefinedMsger ) {
		this.name = "M_AutoJoinActivity";
		this.viewer = this.BuildView( "V_AutoJoinActivity" , 6 );
		this.modeler = this.BuildModel( "M_AutoJoinActivity" );
		NotificationCenter msger = this.BuildMsger( _perDefinedMsger );
		this._model = this.modeler.GetComponent<M_AutoJoinActivity>();
		this._model.Viewer = (V_AutoJoinActivity)this.viewer.GetComponent<V_AutoJoinActivity>();
		this._model.Msger = msger;
	}

	public override void Destroy() {
		base.Destroy();
	}

}
