/*
 * Builds the upgrade view and model and links them, then passes the given layer value on to the
 * model as LastLayer.
 */
using UnityEngine;
using System;

[Serializable]
public class C_UpgradeStar:ControlBase
{
	
	public C_UpgradeStar()
	{
	}
	
	public virtual void Build(NotificationCenter _perDefinedMsger, object _lastLayer)
	{
		name = "M_UpgradeStar";
		
		viewer = BuildView("V_UpgradeStar", 2);
		
		modeler = BuildModel("M_UpgradeStar");
		
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		
		M_UpgradeStar model = modeler.GetComponent<M_UpgradeStar>();
		
		model.Viewer = viewer.GetComponent<V_UpgradeStar>();
		
		model.Msger = msger;
		
		// _lastLayer must be a boxed int. For example, 3 works, but a boxed 3L or null throws.
		model.LastLayer = (int)_lastLayer;
	}
}
