/*
 * Builds the character property screen, then wires and initializes its model. It hides the screen
 * by moving the view to local z 2000 rather than deactivating it.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_PeopleProperty : ControlBase {
	
	private M_PeopleProperty _model;
	
	public override void Build(NotificationCenter _perDefinedMsger) {
		this.name = "M_PeopleProperty";
		this.viewer = this.BuildView("V_PeopleProperty", RuntimeServices.UnboxInt32(5));
		this.modeler = this.BuildModel("M_PeopleProperty");
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_PeopleProperty>();
		this._model.Viewer = this.viewer.GetComponent<V_PeopleProperty>();
		this._model.Msger = msger;
		this._model.Init();
	}
	
	public override void Destroy () {
		// Unity destroys these objects at the end of the frame, so the model's own Destroy still
		// runs on a live component.
		Object.Destroy(this.modeler);
		Object.Destroy(this.viewer);
		this._model.Destroy();
	}
	
	public override void SetViewerActive(bool _active) {
		if(_active)
			this.viewer.transform.localPosition = Vector3.zero;
		else 
			this.viewer.transform.localPosition = new Vector3(0,0,2000f);
	}
}
