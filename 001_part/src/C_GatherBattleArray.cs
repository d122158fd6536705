/*
 * Builds the battle array view and model, links them through a messenger, and then starts the
 * model.
 */
using UnityEngine;

[System.Serializable]
public class C_GatherBattleArray : ControlBase 
{

	public C_GatherBattleArray() {}

	// build MVP::model and view
	public override void Build(  NotificationCenter _perDefinedMsger )
	{
		name 	= "M_GatherBattleArray";
		viewer 	= BuildView( "V_GatherBattleArray" , 3);
		modeler = BuildModel( "M_GatherBattleArray" );

		var msger = BuildMsger( _perDefinedMsger );

		var m = modeler.GetComponent<M_GatherBattleArray >();
		m.Viewer = viewer.GetComponent<V_GatherBattleArray >();
		m.Msger = msger;

		// Init runs last, once the model has both its view and its messenger.
		m.Init();

	}


}
