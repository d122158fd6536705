/*
 * Builds the mission screen and shows or hides it by shifting its view's local y instead of
 * deactivating it.
 */
using UnityEngine;  
using Boo.Lang.Runtime;

[System.Serializable]
public class C_Mission : ControlBase {

	public override void Build (NotificationCenter _perDefinedMsger) {  
		this.name = "M_Mission"; 
		this.viewer = this.BuildView("V_Mission",RuntimeServices.UnboxInt32(8));
		this.modeler = this.BuildModel("M_Mission"); 
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		M_Mission _model = this.modeler.GetComponent<M_Mission>();
		_model.Viewer = this.viewer.GetComponent<V_Mission>();
		_model.Msger = msger;
	}
		
	public override void SetViewerActive(bool _active)
	{
		if(_active)
		{
			float y = 2.5f;
			Vector3 pos = this.viewer.transform.localPosition;
			pos.y = y;
			this.viewer.transform.localPosition = pos;
			
			// A tutorial view that C_NewTeach builds for "MissionList" sits under this view as
			// "V_NewTeach(Clone)". Its local y is reset to 0 each time the screen is shown.
			if( this.viewer.transform.FindChild("V_NewTeach(Clone)") !=null) {
				int y2 =  0;
				Vector3 pos2 = this.viewer.transform.FindChild("V_NewTeach(Clone)").localPosition;
				pos2.y = RuntimeServices.UnboxSingle(y2);
				this.viewer.transform.FindChild("V_NewTeach(Clone)").localPosition = pos2;
			}

		}
		else 
		{
			// Hiding moves the view to local y 1000, and any tutorial child moves with it as part
			// of the hierarchy.
			int y = 1000;
			Vector3 pos = this.viewer.transform.localPosition;
			pos.y = RuntimeServices.UnboxSingle(y);
			this.viewer.transform.localPosition = pos;
		}
	}
}
