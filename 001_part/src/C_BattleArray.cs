/*
 * Builds the battle array screen and keeps its model in the public __Modeler field. Init is called
 * only after the model has its view and messenger.
 */
using UnityEngine;
public class C_BattleArray : ControlBase
{
    public M_BattleArray __Modeler;

    public  C_BattleArray():base(){
    }
    public override void  Build ( NotificationCenter _perDefinedMsger )
    {
        name = "M_BattleArray";
        viewer = BuildView( "V_BattleArray" , 5);
        modeler = BuildModel( "M_BattleArray" );
       
        var msger = BuildMsger ( _perDefinedMsger );
		
        var model = modeler.GetComponent<M_BattleArray>();
        __Modeler = model;
        
        model.Viewer = viewer.GetComponent<V_BattleArray>();
        model.Msger = msger;
        model.Init ();
       			    
    }
	
	public override void  Destroy ()
	{
	    // Lets the model tear down its children before the model and view objects are destroyed.
	    // This override destroys them itself instead of calling base.Destroy.
	    __Modeler.DestroyChild();
		UnityEngine.Object.Destroy (modeler);
		UnityEngine.Object.Destroy (viewer);
	}

}
