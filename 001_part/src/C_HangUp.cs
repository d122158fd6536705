/*
 * Builds the hang-up screen by pairing the M_HangUp model with its V_HangUp view and a message
 * center. Destroy runs the model's M_Destroy and then the base teardown.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_HangUp : ControlBase{
		private M_HangUp _model ;
		 	
		public override void Build (NotificationCenter _perDefinedMsger) 
		{
					name = "M_HangUpControl";
					this.viewer = base.BuildView("V_HangUp", 7);
					this.modeler = base.BuildModel("M_HangUp");
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_HangUp>();
					this._model.Viewer = this.viewer.GetComponent<V_HangUp>();
					this._model.Msger = msger;

		}
		
		
		public override void Destroy () 
		{
				 this._model.M_Destroy();
				 base.Destroy();
		}
		
} 
