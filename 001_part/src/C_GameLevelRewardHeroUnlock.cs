/*
 * Builds the hero-unlock reward view and model, links them through a messenger, and then passes
 * caller data to the model.
 */
using UnityEngine;
[System.Serializable]
public class C_GameLevelRewardHeroUnlock : ControlBase {
		
	public C_GameLevelRewardHeroUnlock( ) { }

	public virtual void Build(  NotificationCenter _perDefinedMsger, System.Object _data)
	{
		name 	= "M_GameLevelRewardHeroUnlock";
		viewer 	= BuildView( "V_GameLevelRewardHeroUnlock", 4);
		modeler = BuildModel( "M_GameLevelRewardHeroUnlock");
		
		var msger = BuildMsger( _perDefinedMsger );

		var m	= modeler.GetComponent<M_GameLevelRewardHeroUnlock>();
		m.Viewer= viewer.GetComponent<V_GameLevelRewardHeroUnlock>();
		m.Msger	= msger;
		// The data is passed only after Viewer and Msger are set, so the model already has both
		// when it receives it.
		m.SetData( _data );
	}
}
