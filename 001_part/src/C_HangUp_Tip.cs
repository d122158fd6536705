/*
 * Extends the common tip controller. Build_Set takes an existing view, creates the model through
 * the base class, and wires it to the view's V_HangUp component and to a message center.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_HangUp_Tip : C_CommonTip{
		 
		 private M_HangUp_Tip _model;
		
		 public override void Build_Set (NotificationCenter _perDefinedMsger , UnityEngine.GameObject _view , UnityEngine.Transform _partent) 
		 {
					name = "M_HangUp_Tip";
					this.viewer = _view;
					this.modeler = base.BuildModel("M_HangUp_Tip");
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					
					this._model = this.modeler.GetComponent<M_HangUp_Tip>();
					this._model.Viewer = this.viewer.GetComponent<V_HangUp>();
					this._model.Msger = msger;
		 }
		
} 
