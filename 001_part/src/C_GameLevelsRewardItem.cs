/*
 * Creates a model for one level reward entry, binds it to a view the caller supplies, and forwards
 * entry data to that model by index.
 */
using UnityEngine;

[System.Serializable]
public class C_GameLevelsRewardItem : ControlBase 
{
	M_GameLevelsRewardItem 	_model;
	
	public C_GameLevelsRewardItem() {}
	
	// build MVP::model and view
	public virtual void Build(  NotificationCenter _perDefinedMsger, GameObject _viewerObj )
	{
		name 	= "M_GameLevelsRewardItem";
		// The view is passed in rather than loaded, so it must already carry a
		// V_GameLevelsRewardItem component.
		viewer = _viewerObj;
		modeler = BuildModel( "M_GameLevelsRewardItem");
		
		var msger = BuildMsger( _perDefinedMsger );
		
		_model = modeler.GetComponent<M_GameLevelsRewardItem >();
		_model.Viewer = viewer.GetComponent<V_GameLevelsRewardItem >();
		_model.Msger = msger;
	}
	
	/// <summary>
	/// Forwards the index and data to the model; Build must be called first.
	/// </summary>
	public virtual void	 SetRewardItemData( int _index ,System.Object Info)
	{ 
		_model.SetRewardItemData(  _index , Info);
	}
}
