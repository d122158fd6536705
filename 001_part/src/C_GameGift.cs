/*
 * Builds the gift view and model and links them, giving the model its V_GameGift view component
 * and a messenger derived from the one passed in.
 */
using UnityEngine;

[System.Serializable]
public class C_GameGift : ControlBase 
{
	M_GameGift 	_model;

	public C_GameGift() {}
	
	// build MVP::model and view
	public override void Build( NotificationCenter _perDefinedMsger )
	{
		viewer 	= BuildView( "V_GameGift" , 1);
		name 	= "M_GameGift";
		modeler = BuildModel("M_GameGift");
		
		var msger = BuildMsger( _perDefinedMsger ); 
		
		var m = modeler.GetComponent<M_GameGift >();
		m.Viewer = viewer.GetComponent<V_GameGift >();
		m.Msger = msger;
		
	}
}
