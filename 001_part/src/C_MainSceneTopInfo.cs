/*
 * Builds the main scene's top info bar and shows or hides it by moving its view vertically in
 * world space, not by deactivating it.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_MainSceneTopInfo : ControlBase {

	public override void Build( NotificationCenter _perDefinedMsger ) {
		this.name = "M_MainSceneTopInfo";
		this.viewer = this.BuildView("V_MainSceneTopInfo", RuntimeServices.UnboxInt32(7));
		this.modeler = this.BuildModel("M_MainSceneTopInfo");
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		M_MainSceneTopInfo _model = this.modeler.GetComponent<M_MainSceneTopInfo>();
		_model.Viewer = this.viewer.GetComponent<V_MainSceneTopInfo>();
		_model.Msger = msger;
	}
	
	public override void SetViewerActive( bool _active ) {
		if (_active) {
			// Active puts the view at this world y; inactive moves it to y 1000. The x and z
			// values are kept in both cases.
			float y =  0.9381604f;
			Vector3 pos = this.viewer.transform.position;
			pos.y = y;
			this.viewer.transform.position = pos;
		} else {
			int y =  1000;
			Vector3 pos = this.viewer.transform.position;
			pos.y = RuntimeServices.UnboxSingle(y);
			this.viewer.transform.position = pos;
		}
	}
}
