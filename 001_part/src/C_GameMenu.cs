/*
 * Builds the game menu view and model and links them, giving the model its V_GameMenu view
 * component and a messenger.
 */
using UnityEngine;
[System.Serializable]
public class C_GameMenu : ControlBase {
	
    public C_GameMenu() {}
	
    public override void Build(NotificationCenter _perDefinedMsger)
    {
        name 	= "M_GameMenu";
        viewer 	= BuildView( "V_GameMenu", 7);
        modeler = BuildModel( "M_GameMenu" );
        
        var msger = BuildMsger( _perDefinedMsger );
        
        var m	= modeler.GetComponent<M_GameMenu >();
        m.Viewer= viewer.GetComponent<V_GameMenu >();
        m.Msger	= msger;
    }
}
