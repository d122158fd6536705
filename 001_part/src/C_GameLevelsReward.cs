/*
 * Builds the level reward view and model, links them through a messenger, and keeps the model so
 * Destroy can run its cleanup.
 */
using UnityEngine;

[System.Serializable]
public class C_GameLevelsReward : ControlBase 
{
	M_GameLevelsReward 	_model;

	public C_GameLevelsReward() {}

	// build MVP::model and view
	public override void Build(  NotificationCenter _perDefinedMsger )
	{
		name 	= "M_GameLevelsReward";
		viewer 	= BuildView( "V_GameLevelsReward" , 6);
		modeler = BuildModel( "M_GameLevelsReward" );

		var msger = BuildMsger( _perDefinedMsger );
		
		_model = modeler.GetComponent<M_GameLevelsReward >();
		_model.Viewer = viewer.GetComponent<V_GameLevelsReward >();
		_model.Msger = msger;
	}

	/// <summary>
	/// Destroy needs Build to have run first, since _model is only assigned there; the model's
	/// M_Destroy runs before the base teardown.
	/// </summary>
	public override void Destroy()
	{
		_model.M_Destroy();
		base.Destroy();
	}
}
