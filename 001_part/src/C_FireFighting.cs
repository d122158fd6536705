/*
 * Builds the fire fighting screen on layer 5, wires and initialises its model, and shows or hides
 * the view by moving it instead of toggling it.
 */
using System;

[System.Serializable]
public class C_FireFighting : ControlBase
{
	public C_FireFighting()
	{
	}

	public override void Build(NotificationCenter _perDefinedMsger)
	{
		base.name = "M_FireFighting";
		viewer = BuildView("V_FireFighting", 5);
		modeler = BuildModel("M_FireFighting");
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		M_FireFighting component = modeler.GetComponent<M_FireFighting>();
		component.Viewer = viewer.GetComponent<V_FireFighting>();
		component.Msger = msger;
		component.Init();
	}

	/// <summary>
	/// Never calls SetActive. Inactive means the view is moved 1000 units along local z, and active
	/// means it returns to the local origin.
	/// </summary>
	public override void SetViewerActive(bool _active)
	{
		if (_active)
		{
			viewer.transform.localPosition = UnityEngine.Vector3.zero;
		}
		else
		{
			viewer.transform.localPosition = new UnityEngine.Vector3(0f, 0f, 1000f);
		}
	}
}
