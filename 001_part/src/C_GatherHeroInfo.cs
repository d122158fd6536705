/*
 * Builds a hero info view under a given parent, creates and links its model, and keeps the view
 * object so it can be reparented later; setters forward data and positions to the model.
 */
using UnityEngine;
using haxe.lang;


[System.Serializable]
public class C_GatherHeroInfo : ControlBase
{
	#region private
	private M_GatherHeroInfo _model;
	private GameObject _viewObj;
	#endregion

	public C_GatherHeroInfo() {}
	
	// build MVP::model and view
	public virtual void Build( NotificationCenter _perDefinedMsger, Transform _parent)
	{
		name 	= "M_GatherHeroInfo";
		viewer 	= BuildViewChild( "V_GatherHeroInfo" ,  _parent);
		modeler = BuildModel( "M_GatherHeroInfo");
		
		var msger = BuildMsger( _perDefinedMsger );
		
		_model  	= modeler.GetComponent<M_GatherHeroInfo >();
		_model.Viewer 	= viewer.GetComponent<V_GatherHeroInfo >();
		_model.Msger 	= msger;
	}

	/// <summary>
	/// Stores the instantiated view in _viewObj as well as returning it, which lets SetVeiwChild
	/// reparent it after Build.
	/// </summary>
	private GameObject BuildViewChild(  string _ViewName, Transform _parent)
	{
		SceneConfig sfg = SceneConfig.instance(); 
		_viewObj = (GameObject)GameObject.Instantiate(sfg.LoadView( _ViewName ));

        _viewObj.transform.parent = _parent;
		return _viewObj;
    }


    /// <summary>
    /// Requires Build first, since _viewObj is only set while the view is built.
    /// </summary>
    public virtual void SetVeiwChild( Transform _parent ) { _viewObj.transform.parent = _parent; }
	/// <summary>
	/// Forwards the id, info, slip-back object and point unchanged to the model.
	/// </summary>
	public virtual void Set_infoData( int _id, DynamicObject _info ,GameObject slip_back, Vector3 _point)
	{
		_model.set_info_data( _id , _info ,  slip_back , _point);
	}

	public virtual void SetPoint( Vector3 _point) 
	{
		_model.SetViewPoint(_point );
	}




}
