/*
 * Builds the slaver list as child view and model objects of a given parent and links them.
 * Set_infoData hands a Notification to the model unchanged.
 */
using UnityEngine;

public class C_BoatSlaverList : ControlBase
{
	M_BoatSlaverList _model;
	
	public  C_BoatSlaverList():base(){
		
	}
	
	public virtual void Build (NotificationCenter _perDefinedMsger, Transform _parentObj)
	{
		name = "V_BoatSlaverList";
		viewer = BuildViewChild("V_BoatSlaverList", _parentObj);
		name = "M_BoatSlaverList";
		modeler = BuildModelChild("M_BoatSlaverList", _parentObj);
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_BoatSlaverList>();
		_model.Viewer = viewer.GetComponent<V_BoatSlaverList>();
		_model.Msger = msger;
	}
	
	GameObject  BuildModelChild (string _ModelName, Transform _parentObj)
	{
		var _model = new GameObject ("M_BoatSlaverList");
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
	
	public virtual void Set_infoData (Notification e)
	{
		_model.Set_infoData(e);
	}
	
	/// <summary>
	/// Object.Destroy takes effect at the end of the frame, so _model can still run M_Destroy after
	/// these calls. This override does not call base.Destroy.
	/// </summary>
	public override void  Destroy ()
	{
		UnityEngine.Object.Destroy (modeler);
		UnityEngine.Object.Destroy (viewer);
		_model.M_Destroy();
	}
}
