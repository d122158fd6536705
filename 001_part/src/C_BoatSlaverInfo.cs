/*
 * Builds the slaver info panel as a cloned view and a model object, both children of a given
 * parent, and links the model to its view and messenger. The other methods forward to model
 * methods with different names: PlayAnimation to SetAnimation, Set_infoData to setInfoPage,
 * Set_BtnHide to SetButtonHide and Set_TimerShow to SetSlaver_Info_Time.
 */
using UnityEngine;

public class C_BoatSlaverInfo : ControlBase
{
	M_BoatSlaverInfo _model;
	
	public  C_BoatSlaverInfo():base(){
		
	}
	
	public virtual void  Build (NotificationCenter _perDefinedMsger, Transform _parentObj)
	{
		name = "V_BoatSlaverInfo";
		viewer = BuildViewChild("V_BoatSlaverInfo", _parentObj);
		// Only this later name is in effect when the messenger is built.
		name = "M_BoatSlaverInfo";
		modeler = BuildModelChild("M_BoatSlaverInfo", _parentObj);
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_BoatSlaverInfo>();
		_model.Viewer = viewer.GetComponent<V_BoatSlaverInfo>();
		_model.Msger = msger;
	}
	
	/// <summary>
	/// The object name is fixed, and the component type comes from _ModelName.
	/// </summary>
	GameObject  BuildModelChild (string _ModelName, Transform _parentObj)
	{
		var _model = new GameObject ("M_BoatSlaverInfo");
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
	public virtual void PlayAnimation()
    {
        _model.SetAnimation();
    }
	public virtual void  Set_infoData (Vector3 _pos, object itemInfo)
	{
		_model.setInfoPage(_pos, itemInfo);
	}
	
	public virtual void  Set_BtnHide ()
	{
		_model.SetButtonHide();
	}
	
	public virtual void  Set_TimerShow ()
	{
		_model.SetSlaver_Info_Time();
	}
}
