/*
 * Builds the buy-hero view and model and links them, handing the model its V_GatherBuyHero
 * component and a messenger built from the one passed in.
 */
using UnityEngine;

[System.Serializable]
public class C_GatherBuyHero : ControlBase
{
	M_GatherBuyHero _model;
	public C_GatherBuyHero() {}
	
	// build MVP::model and view
	public override void Build( NotificationCenter _perDefinedMsger )
	{
		name 		= "M_GatherBuyHero";
		viewer 		= BuildView( "V_GatherBuyHero" , 3);
		modeler 	= BuildModel( "M_GatherBuyHero" );
		
		var msger 	= BuildMsger( _perDefinedMsger );
		
		_model 			= modeler.GetComponent<M_GatherBuyHero >();
		_model.Viewer 	= viewer.GetComponent<V_GatherBuyHero >();
		_model.Msger 	= msger;
	}
}
