/*
 * Builds the gem inlay screen by loading the V_GemInlaid view and the M_GemInlaid model through
 * the base class. It then wires the model to the view and to a message center. Destroy removes
 * both objects.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GemInlaid : ControlBase{
		private M_GemInlaid _model ;
		
		
		public override void Build (NotificationCenter _perDefinedMsger) 
		{
					this.viewer = base.BuildView("V_GemInlaid", 5);
					name = "M_GemInlaid";
					this.modeler = base.BuildModel("M_GemInlaid");
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					
					M_GemInlaid _m = this.modeler.GetComponent<M_GemInlaid>();
					_m.Viewer = this.viewer.GetComponent<V_GemInlaid>();
					_m.Msger = msger;

		}
		
		
		
		public override void Destroy () 
		{
					UnityEngine.Object.Destroy(this.modeler);
					UnityEngine.Object.Destroy(this.viewer);//界面
					

		}
		
} 
