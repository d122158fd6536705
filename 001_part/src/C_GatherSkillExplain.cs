/*
 * Builds a skill explanation view as a child of a given transform, creates and links its model,
 * and forwards explanation data, hiding and teardown to that model.
 */
using UnityEngine;

[System.Serializable]
public class C_GatherSkillExplain : ControlBase 
{
	M_GatherSkillExplain _model;

	public C_GatherSkillExplain() {}
	
	// build MVP::model and view
	public virtual void Build( NotificationCenter _perDefinedMsger, Transform _parent)
	{
		name 	= "M_GatherSkillExplain";
		viewer 	= BuildViewChild( "V_GatherSkillExplain" ,  _parent);
		modeler = BuildModel( "M_GatherSkillExplain");
		
		var msger = BuildMsger( _perDefinedMsger );
		
		_model  = modeler.GetComponent<M_GatherSkillExplain >();
		_model.Viewer 	= viewer.GetComponent<V_GatherSkillExplain >();
		_model.Msger 	= msger;
	}


	/// <summary>
	/// Instantiates the prefab loaded by SceneConfig and parents the copy under _parent, keeping
	/// its world position.
	/// </summary>
	GameObject BuildViewChild(  string _ViewName, Transform _parent)
	{
		SceneConfig sfg = SceneConfig.instance(); 
		GameObject viewValue = (GameObject)GameObject.Instantiate(sfg.LoadView( _ViewName ));
		viewValue.transform.parent = _parent;
		return viewValue;
	}

	/// <summary>
	/// Both setters need Build to have assigned _model before they are called.
	/// </summary>
	public virtual void Set_Data( Notification _data ) { _model.Deal_Explain_info( _data ); }
	public virtual void Hide( bool isHide) { _model.SetHide( isHide ); }

	/// <summary>
	/// The model's own cleanup runs before the base teardown.
	/// </summary>
	public override void Destroy()
	{
		_model.M_Destroy();
		base.Destroy();
	}
}
