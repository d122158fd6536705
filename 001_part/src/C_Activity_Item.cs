/*
 * Follows the same view, model and messenger assembly as the other controllers, using
 * V_Activity_Item on layer 7, and keeps the wired M_Activity_Item in _model.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class C_Activity_Item : ControlBase {

	public M_Activity_Item _model;

	public C_Activity_Item() {
	}

	public virtual void Build( NotificationCenter _perDefinedMsger , Transform parentObj ) {
		this.name = "M_Activity_Item";
		this.viewer = this.BuildView( "V_Activity_Item" , 7 );
		// Reparents the view after BuildView placed it under layer 7, so it follows parentObj
		// instead.
		this.viewer.transform.parent = parentObj;
		this.modeler = this.BuildModel( "M_Activity_Item" );
		NotificationCenter msger = this.BuildMsger( _perDefinedMsger );
		this._model = this.modeler.GetComponent<M_Activity_Item>();
		this._model.Viewer = (V_Activity_Item)this.viewer.GetComponent<V_Activity_Item>();
		this._model.Msger = msger;
	}

	public override void Destroy() {
		base.Destroy();
	}

}
