/*
 * Builds a popup from a view made by BuildView and a model made by BuildModel. It then points the
 * model component at the view's component and at the messenger.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongCreateTongPop:ControlBase
{
	public C_TongCreateTongPop ()
	{
	}

	public override void Build (NotificationCenter _perDefinedMsger)
	{
		viewer = BuildView("V_TongCreateTongPop", 6);
		name = "M_TongCreateTongPop";
		modeler = BuildModel("M_TongCreateTongPop");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_TongCreateTongPop model = modeler.GetComponent<M_TongCreateTongPop>();
		model.Viewer = viewer.GetComponent<V_TongCreateTongPop>();
		model.Msger = msger;
	}
}
