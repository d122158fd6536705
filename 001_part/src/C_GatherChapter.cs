/*
 * Builds a chapter view as a child of a given transform rather than through BuildView, creates its
 * model, and links the two through a messenger.
 */
using UnityEngine;

[System.Serializable]
public class C_GatherChapter : ControlBase 
{
    public M_GatherChapter _model;
	public C_GatherChapter () {}

	// build MVP::model and view
	public virtual void Build( NotificationCenter _perDefinedMsger, Transform _parent)
	{
		name 	= "M_GatherChapter";
		viewer 	= BuildViewChild( "V_GatherChapter" ,  _parent);
		modeler = BuildModel( "M_GatherChapter");

		var msger = BuildMsger( _perDefinedMsger );

		_model  	= modeler.GetComponent<M_GatherChapter >();
		_model.Viewer 	= viewer.GetComponent<V_GatherChapter >();
		_model.Msger 	= msger;
	}

	/// <summary>
	/// Loads the view prefab through SceneConfig, instantiates a copy, and parents it under
	/// _parent; setting transform.parent keeps the copy's world position.
	/// </summary>
	GameObject BuildViewChild(  string _ViewName, Transform _parent)
	{
		SceneConfig sfg = SceneConfig.instance(); 
		GameObject viewValue = (GameObject)GameObject.Instantiate(sfg.LoadView( _ViewName ));
		viewValue.transform.parent = _parent;
		return viewValue;
	}

}
