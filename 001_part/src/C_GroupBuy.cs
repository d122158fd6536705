/*
 * Builds the group buy screen, wiring the M_GroupBuy model to its V_GroupBuy view and to a message
 * center. Destroy calls the model's M_Destroy before the base class teardown, so Build must have
 * run first.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GroupBuy : ControlBase{
		 private M_GroupBuy _model ;
		
		 public override void Build (NotificationCenter _perDefinedMsger) 
		 {
					name = "M_GroupBuy";
					this.viewer = base.BuildView("V_GroupBuy", 7);
					this.modeler = base.BuildModel("M_GroupBuy");
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GroupBuy>();
					this._model.Viewer = this.viewer.GetComponent<V_GroupBuy>();
					this._model.Msger = msger;
		 }
		
		
		public override void Destroy () 
		{
					this._model.M_Destroy();
					base.Destroy();
		}
		
} 
