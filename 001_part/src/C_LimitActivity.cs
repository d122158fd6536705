/*
 * Builds the limited activity screen from the V_LimitActivity view and its model and connects them
 * through a message center. Destroy lets the model clean up first, then runs the base teardown, so
 * Build must have set _model.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_LimitActivity : ControlBase{
		 private M_LimitActivity _model ;
		
		 public override void Build (NotificationCenter _perDefinedMsger) 
		 {
					 	this.viewer = base.BuildView("V_LimitActivity", 5);
					 	name = "M_LimitActivity";
					 	this.modeler = base.BuildModel("M_LimitActivity");
					 	NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					 	this._model = this.modeler.GetComponent<M_LimitActivity>();
					 	this._model.Viewer = this.viewer.GetComponent<V_LimitActivity>();
					 	this._model.Msger = msger;

		 }
		
		
		public override void Destroy () 
		{
					this._model.Destroy();
					base.Destroy();
		}
} 
