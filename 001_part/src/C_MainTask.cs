/*
 * Builds the main task screen, wires the model and initializes it, and exposes the model as
 * Modeler. Visibility is toggled through the view's local position.
 */
using UnityEngine;  

[System.Serializable]
public class C_MainTask : ControlBase {

	public M_MainTask Modeler;
	
	public override void Build(NotificationCenter _perDefinedMsger){
		this.name = "M_MainTask"; 
		this.viewer = this.BuildView("V_MainTask",9);
		// The view starts at the local origin, the same spot SetViewerActive(true) restores.
		this.viewer.transform.localPosition = Vector3.zero;
		this.modeler = this.BuildModel("M_MainTask"); 
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this.Modeler = this.modeler.GetComponent<M_MainTask>();
		this.Modeler.Viewer = this.viewer.GetComponent<V_MainTask>();
		this.Modeler.Msger = msger;
		// Init is called last, once Viewer and Msger are set.
		Modeler.Init();
	}
	
	public override void SetViewerActive(bool _active)
	{
		// Passing false pushes the view to local z 1000 instead of deactivating it.
		if(_active)
			this.viewer.transform.localPosition = Vector3.zero;
		else 
			this.viewer.transform.localPosition = new Vector3(0,0,1000f);
	}
	
}
