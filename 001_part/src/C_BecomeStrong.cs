/*
 * Builds the BecomeStrong view, model and messenger and links them. The model is exposed through
 * the public _model field, and Destroy leaves all cleanup to the base class.
 */
using UnityEngine;

public class C_BecomeStrong : ControlBase
{
	public M_BecomeStrong _model;
	
	public  C_BecomeStrong():base(){
		
	}
	
	public override void  Build (NotificationCenter _perDefinedMsger)
	{
	    name = "M_BecomeStrong";
        viewer = BuildView("V_BecomeStrong",3);
        modeler = BuildModel("M_BecomeStrong");
        var msger = BuildMsger (_perDefinedMsger);
        _model = modeler.GetComponent<M_BecomeStrong>();
        _model.Viewer = viewer.GetComponent<V_BecomeStrong>();
        _model.Msger = msger;
   
	}
	
	public override void  Destroy ()
	{
	  	base.Destroy();			
	}
}
