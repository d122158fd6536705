/*
 * Builds the hero info explanation view and model, links them through a messenger, forwards
 * incoming detail data to the model, and lets the caller move the view horizontally.
 */
using UnityEngine;

[System.Serializable]
public class C_GatherInfoExplain : ControlBase 
{
	M_GatherInfoExplain _model;
	public C_GatherInfoExplain() {}
	
	// build MVP::model and view
	public override void Build( NotificationCenter _perDefinedMsger)
	{
		name 	= "M_GatherInfoExplain";
		viewer 	= BuildView( "V_GatherInfoExplain" , 4);
		modeler = BuildModel( "M_GatherInfoExplain");
		
		var msger = BuildMsger( _perDefinedMsger );
		
		_model  		= modeler.GetComponent<M_GatherInfoExplain >();
		_model.Viewer 	= viewer.GetComponent<V_GatherInfoExplain >();
		_model.Msger 	= msger;
	}

	public override void Destroy()
	{
		_model.M_Destroy();
		base.Destroy();
	}

	/// <summary>
	/// Passes incoming detail data straight to the model's handler.
	/// </summary>
	public virtual void on_detail_info_come( haxe.lang.DynamicObject _data )
	{
		_model.gather_hero_on_detail_info_come( _data );
	}


	/// <summary>
	/// Only x changes: a view at (10, 20, 0) given SetPotion(-300) ends at (-300, 20, 0); nothing
	/// happens while viewer is null or destroyed.
	/// </summary>
	public virtual void SetPotion( int _x)
	{
		if( viewer )viewer.transform.localPosition =  new  Vector3( _x , viewer.transform.localPosition.y , viewer.transform.localPosition.z);

	}
}
