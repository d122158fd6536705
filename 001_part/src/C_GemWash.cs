/*
 * Builds the gem wash screen from the V_GemWash view and the M_GemWash model and connects them
 * through a message center. Destroy lets the model run its own cleanup first and then defers to
 * the base class teardown, which relies on _model having been set by Build.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GemWash : ControlBase{
		 private M_GemWash _model ;
		
		 public override void Build (NotificationCenter _perDefinedMsger) 
		 {
					this.viewer = base.BuildView("V_GemWash", 5);
					name = "M_GemWash";
					this.modeler = base.BuildModel("M_GemWash");
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GemWash>();
					this._model.Viewer = this.viewer.GetComponent<V_GemWash>();
					this._model.Msger = msger;

		
		 }
		
		
		public override void Destroy () 
		{
					this._model.Destroy();
					base.Destroy();
		}
		
} 
