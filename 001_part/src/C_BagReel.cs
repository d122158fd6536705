/*
 * Builds and links the reel's view, model and messenger. Show does nothing and Hide forwards to
 * the model. Destroy leaves cleanup to the base class and never calls the model.
 */
using UnityEngine;
using haxe.lang;

public class C_BagReel : ControlBase
{
	M_BagReel _model;
	
	public  C_BagReel():base(){
		
	}
	
	public override void  Build (NotificationCenter _perDefinedMsger)
	{
		viewer = BuildView("V_BagReel", 3);
		name = "M_BagReel";
		modeler = BuildModel("M_BagReel");
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_BagReel>();
		_model.Viewer = viewer.GetComponent<V_BagReel>();
		_model.Msger = msger;
	}
	
	public virtual void  Show ()
	{
		
	}

	public override void  Destroy ()
	{
		base.Destroy();		
	}
	
	public virtual void  Hide ()
	{
		_model.Hide();		
	}
	
}
