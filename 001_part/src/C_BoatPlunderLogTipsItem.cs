/*
 * Builds one plunder log tip item under a given parent. The view prefab is cloned as a child of
 * that parent and a model object is added beside it, then the model is linked to the view and a
 * messenger. SetPoint and Set_infoData forward a position and data to the model.
 */
using UnityEngine;

public class C_BoatPlunderLogTipsItem : ControlBase
{
	M_BoatPlunderLogTipsItem _model;
	
	public  C_BoatPlunderLogTipsItem():base(){
		
	}
	
	public virtual void  Build (NotificationCenter _perDefinedMsger, Transform _parentObj)
	{
		name = "V_BoatPlunderLogTipsItem";
		viewer = BuildViewChild("V_BoatPlunderLogTipsItem", _parentObj);
		// name is set twice, and only this second value is in place when BuildMsger runs.
		name = "M_BoatPlunderLogTipsItem";
		modeler = BuildModelChild("M_BoatPlunderLogTipsItem", _parentObj);
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_BoatPlunderLogTipsItem>();
		_model.Viewer = viewer.GetComponent<V_BoatPlunderLogTipsItem>();
		_model.Msger = msger;
	}
	
	GameObject  BuildModelChild (string _ModelName, Transform _parentObj)
	{
		var _model = new GameObject ("M_BoatPlunderLogTipsItem");
		_model.AddComponent (_ModelName);
		_model.transform.parent = _parentObj;
		return _model;
	}
	
	/// <summary>
	/// Clones the view prefab loaded by name and parents it; no position is set here.
	/// </summary>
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
	
	public virtual void Set_infoData (Vector3 _pos,object itemInfo)
	{
		_model.Set_infoData(_pos,itemInfo);
	}
}
