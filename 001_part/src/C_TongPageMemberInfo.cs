/*
 * Shows member details. Build instantiates the view prefab under a view parent, makes a model
 * object under a separate transform and links them. FormMemberInfo then passes the member data, a
 * position and a drag-back object to that model.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongPageMemberInfo:ControlBase
{
	/// <summary>
	/// This field is set in Build, and FormMemberInfo throws NullReferenceException if it is called
	/// before Build.
	/// </summary>
	private M_TongPageMemberInfo _model;

	public C_TongPageMemberInfo ()
	{
	}

	public virtual void FormMemberInfo(haxe.lang.DynamicObject member_info,Vector3 _pos,GameObject _dargBack)
	{
		_model.FormMemberInfo(member_info,_pos,_dargBack);
	}

	public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewerParent, Transform _parentObj)
	{
		viewer = BuildViewChild("V_TongPageMemberInfo", _viewerParent);
		modeler = BuildModelChild("M_TongPageMemberInfo", _parentObj);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		_model = modeler.GetComponent<M_TongPageMemberInfo>();
		_model.Viewer = viewer.GetComponent<V_TongPageMemberInfo>();
		_model.Msger = msger;
	}

	private GameObject BuildModelChild (string _ModelName, Transform _parentObj)
	{
		GameObject modelChildObj = new GameObject("M_TongPageMemberInfo");
		modelChildObj.AddComponent(_ModelName);
		modelChildObj.transform.parent = _parentObj;
		return modelChildObj;
	}

	public virtual GameObject BuildViewChild (string _ViewName, GameObject _parentObj)
	{
		SceneConfig config = SceneConfig.instance();
		GameObject view = (GameObject)GameObject.Instantiate(config.LoadView(_ViewName));
		// No local position is set here, so the instance keeps the world position it got from
		// Instantiate.
		view.transform.parent = _parentObj.transform;
		return view;
	}
}
