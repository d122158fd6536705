/*
 * Builds the charge dart screen and links its model. Destroy calls the model's M_Destroy before
 * base cleanup. SetViewerActive informs the model through M_SetPointion before the base class
 * changes the view.
 */
using UnityEngine;
using Boo.Lang.Runtime;

public class C_ChargeDart : ControlBase
{
	M_ChargeDart _model;
	
	public  C_ChargeDart():base(){
		
	}
	
	public override void  Build (NotificationCenter _perDefinedMsger)
	{
		name = "M_ChargeDart";
		viewer = BuildView("V_ChargeDart",5);
		modeler = BuildModel("M_ChargeDart");
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_ChargeDart>();
		_model.Viewer = viewer.GetComponent<V_ChargeDart>();
		_model.Msger = msger;
	}

	public override void  Destroy ()
	{
		_model.M_Destroy();
		base.Destroy();
	}

	public override void  SetViewerActive (bool b)
	{
		_model.M_SetPointion(b);
		
		base.SetViewerActive(b);
	}
}
