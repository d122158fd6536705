/*
 * Attaches a new model object, under the given transform, to a popup view that already exists. It
 * connects the model to the view component and to the messenger.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongPagePop:ControlBase
{
	public string name;
	public C_TongPagePop ()
	{
		name = "M_TongPagePop";
		
	}

	public virtual void Build (NotificationCenter _perDefinedMsger, GameObject _viewer, Transform _parentObj)
	{
		viewer = _viewer;
		modeler = BuildModelChild("M_TongPagePop", _parentObj);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		// The model is held only in a local, so this class keeps no reference to it after Build
		// returns.
		M_TongPagePop model = modeler.GetComponent<M_TongPagePop>();
		model.Viewer = viewer.GetComponent<V_TongPagePop>();
		model.Msger = msger;
	}

	private GameObject BuildModelChild(string _ModelName, Transform _parentObj)
	{
		GameObject modelChildObj = new GameObject("M_TongPagePop");
		modelChildObj.AddComponent(_ModelName);
		modelChildObj.transform.parent = _parentObj;
		return modelChildObj;
	}
}
