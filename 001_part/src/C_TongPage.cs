/*
 * Builds the page view and model through ControlBase helpers and links them. Destroy removes both
 * objects directly and does not call the base version.
 */
using UnityEngine;
using System;

[Serializable]
public class C_TongPage:ControlBase
{
	
	public C_TongPage()
	{
	}

    public override void Build(NotificationCenter _perDefinedMsger)
    {
        viewer = BuildView("V_TongPage", 5);
        name = "M_TongPage";
        modeler = BuildModel("M_TongPage");
        NotificationCenter msger = BuildMsger(_perDefinedMsger);
        M_TongPage model = modeler.GetComponent<M_TongPage>();
        model.Viewer = viewer.GetComponent<V_Tong>();
        model.Msger = msger;
    }
	
	
	public override void Destroy ()
	{
		// Object.Destroy is deferred to the end of the current frame, so both objects still exist
		// for the rest of that frame.
		UnityEngine.Object.Destroy(modeler);
		UnityEngine.Object.Destroy(viewer);
	}
}
