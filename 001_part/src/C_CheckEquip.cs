/*
 * Builds the equipment check view, model and messenger and links them. Destroy runs the model's
 * own Destroy before the base class cleans up.
 */
using UnityEngine;

public class C_CheckEquip : ControlBase
{
	M_CheckEquip _model;
	
	public  C_CheckEquip():base(){
		
	}
	
	public override void  Build (NotificationCenter _perDefinedMsger)
	{
		viewer = BuildView("V_CheckEquip",3);
		name = "M_CheckEquip";
		modeler = BuildModel("M_CheckEquip");
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_CheckEquip>();
		_model.Viewer = viewer.GetComponent<V_CheckEquip>();
		_model.Msger = msger;
			
	}

	
	
	public override void  Destroy ()
	{
		_model.Destroy();
		base.Destroy();
	}
}
