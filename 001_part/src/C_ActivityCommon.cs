/*
 * Builds a view from the V_ActivityCommon prefab on scene layer 3, a model object with an
 * M_ActivityCommon component, and a messenger. It then gives the model its view and messenger.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class C_ActivityCommon : ControlBase {

	public C_ActivityCommon() {
	}

	public override void Build( NotificationCenter _perDefinedMsger ) {
		this.name = "M_ActivityCommon";
		this.viewer = this.BuildView( "V_ActivityCommon" , 3 );
		this.modeler = this.BuildModel( "M_ActivityCommon" );
		NotificationCenter msger = this.BuildMsger( _perDefinedMsger );
		M_ActivityCommon Model = this.modeler.GetComponent<M_ActivityCommon>();
		Model.Viewer = (V_ActivityCommon)this.viewer.GetComponent<V_ActivityCommon>();
		Model.Msger = msger;
	}

}
