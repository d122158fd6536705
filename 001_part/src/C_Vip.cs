/*
 * Builds the VIP view and model through ControlBase helpers. Destroy removes both objects directly
 * instead of calling the base version.
 */
using UnityEngine;
using System;

[Serializable]
public class C_Vip:ControlBase
{
	
	private M_Vip _model;
	
	public C_Vip()
	{
	}
	

    public override void Build(NotificationCenter _perDefinedMsger)
    {
        viewer = BuildView("V_Vip", 6);

        name = "M_Vip";

        modeler = BuildModel("M_Vip");

        NotificationCenter msger = BuildMsger(_perDefinedMsger);

        M_Vip model = modeler.GetComponent<M_Vip>();

        model.Viewer = viewer.GetComponent<V_Vip>();

        model.Msger = msger;
    }
	
	public override void Destroy ()
	{
		// Object.Destroy defers removal to the end of the frame, so modeler and viewer remain
		// usable until then.
		UnityEngine.Object.Destroy(modeler);
		UnityEngine.Object.Destroy(viewer);
	}
}
