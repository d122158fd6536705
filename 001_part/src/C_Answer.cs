/*
 * Builds the V_Answer view on layer 4, a model object with M_Answer, and a messenger, then gives
 * the model its view and messenger. The model is not kept after Build.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class C_Answer : ControlBase {

	public C_Answer() {
	}

	public override void Build( NotificationCenter _perDefinedMsger ) {
		this.name = "M_Answer";
		this.viewer = this.BuildView( "V_Answer" , 4 );
		this.modeler = this.BuildModel( "M_Answer" );
		NotificationCenter msger = this.BuildMsger( _perDefinedMsger );
		M_Answer Model = this.modeler.GetComponent<M_Answer>();
		Model.Viewer = (V_Answer)this.viewer.GetComponent<V_Answer>();
		Model.Msger = msger;
	}

	public override void Destroy() {
		base.Destroy();
	}

}
