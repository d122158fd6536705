/*
 * Builds the V_AllInfoRightUp view on a layer the caller chooses, together with its
 * M_AllInfoRightUp model and messenger. It then passes _z and _type to the model's Setlayer.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class C_AllInfoRightUp : ControlBase {

	private M_AllInfoRightUp _model;

	public C_AllInfoRightUp() {
	}

	public virtual void Build( NotificationCenter _perDefinedMsger , int _layer , int _z , int _type ) {
		this.name = "M_AllInfoRightUp";
		this.viewer = this.BuildView( "V_AllInfoRightUp" , _layer );
		this.modeler = this.BuildModel( "M_AllInfoRightUp" );
		NotificationCenter msger = this.BuildMsger( _perDefinedMsger );
		this._model = this.modeler.GetComponent<M_AllInfoRightUp>();
		this._model.Viewer = (V_AllInfoRightUp)this.viewer.GetComponent<V_AllInfoRightUp>();
		this._model.Msger = msger;
		this._model.Setlayer( _z , _type );
	}

	public virtual void SetType( int _type ) {
	}

	/// <summary>
	/// Build must run first, because _model is only assigned there.
	/// </summary>
	public virtual void setBtn() {
		this._model.setBtn();
	}

}
