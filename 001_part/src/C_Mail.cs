/*
 * Builds the top-level mail screen: it creates the V_Mail view and the M_Mail model, then gives
 * the model the view's V_Mail component and a messenger. Destroy removes both objects.
 */
using System;
using UnityEngine;

[Serializable]
public class C_Mail : ControlBase
{
	private  M_Mail _model;
	
    public override void Build( NotificationCenter _perDefinedMsger )
    {
        viewer = BuildView( "V_Mail" , 5 );
        name = "M_Mail";
        modeler = BuildModel( "M_Mail" );
		
        NotificationCenter msger = BuildMsger( _perDefinedMsger );
        
        M_Mail modelScript = modeler.GetComponent<M_Mail>() ;
        modelScript.Viewer = viewer.GetComponent<V_Mail>() ;
        modelScript.Msger = msger ;
    }

    public override void Destroy()
    {
        UnityEngine.Object.Destroy( modeler ) ;
        UnityEngine.Object.Destroy( viewer ) ;
    }
}
