/*
 * Builds one slaver list item as child view and model objects of a given parent and links them.
 * SetPoint passes a position to the model's SetLocalPoint. Set_infoData passes a name, position
 * and item data to ServantListData.
 */
using UnityEngine;

public class C_BoatSlaverListItem : ControlBase
{
	M_BoatSlaverListItem _model;
	
	public  C_BoatSlaverListItem():base(){
		
	}
	
	public virtual void  Build (NotificationCenter _perDefinedMsger, Transform _parentObj)
	{
		name = "V_BoatSlaverListItem";
		viewer = BuildViewChild("V_BoatSlaverListItem", _parentObj);
		// This second name replaces the first before the messenger is built.
		name = "M_BoatSlaverListItem";
		modeler = BuildModelChild("M_BoatSlaverListItem", _parentObj);
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_BoatSlaverListItem>();
		_model.Viewer = viewer.GetComponent<V_BoatSlaverListItem>();
		_model.Msger = msger;
	}
	
	/// <summary>
	/// The object name is fixed, while the component comes from _ModelName, which Build sets to the
	/// same text.
	/// </summary>
	GameObject  BuildModelChild (string _ModelName, Transform _parentObj)
	{
		var _model = new GameObject ("M_BoatSlaverListItem");
		_model.AddComponent (_ModelName);
		_model.transform.parent = _parentObj;
		return _model;
	}
	
	GameObject BuildViewChild(string _ViewName, Transform _parent)
	{
		var sceneConfig = SceneConfig.instance ();
		var item = UnityEngine.Object.Instantiate (sceneConfig.LoadView (_ViewName));
		var obj = item as GameObject;
		obj.transform.parent = _parent;
		return obj;
	}
	
 	public virtual void  SetPoint (Vector3 _pos)
	{
		_model.SetLocalPoint(_pos);
	}
	
	public virtual void Set_infoData (string thingName,Vector3 _pos,object itemInfo)
	{
	    _model.ServantListData(thingName, _pos, itemInfo);
	}
	
}
