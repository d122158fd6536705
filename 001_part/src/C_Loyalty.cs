/*
 * Builds the loyalty screen by loading the V_Loyalty view and the M_Loyalty model, then wiring the
 * model to the view and to a message center.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_Loyalty : ControlBase{
		 public override void Build (NotificationCenter _perDefinedMsger) 
		 {
					name = "LoyaltyControl";
					this.viewer = base.BuildView("V_Loyalty", 5);
					this.modeler = base.BuildModel("M_Loyalty");
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					M_Loyalty _m = this.modeler.GetComponent<M_Loyalty>();
					_m.Viewer = this.viewer.GetComponent<V_Loyalty>();
					_m.Msger = msger;

		 }
		
} 
