/*
 * Builds the result view and model and links them, then hands the model its layer value and its
 * info.
 */
using UnityEngine;
using System;

[Serializable]
public class C_UpgradeSucceed:ControlBase
{
	
	public C_UpgradeSucceed()
	{
	}
	
	public virtual void Build(NotificationCenter _perDefinedMsger, int _lastLayer, haxe.lang.DynamicObject info)
	{
		name = "M_UpgradeSucceed";
		
		viewer = BuildView("V_UpgradeSucceed", 2);
		
		modeler = BuildModel("M_UpgradeSucceed");
		
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		
		M_UpgradeSucceed model = modeler.GetComponent<M_UpgradeSucceed>();
		
		model.Viewer = viewer.GetComponent<V_UpgradeSucceed>();
		
		model.Msger = msger;
		
		model.LastLayer = _lastLayer;
		
		// This runs last, after Viewer, Msger and LastLayer are set, so SetInfo can use all of
		// them.
		model.SetInfo(info);
	}
}
