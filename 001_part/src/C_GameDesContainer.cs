/*
 * Builds the description container view and model, links them through a messenger, and sets the
 * global click layer to 3 while the container exists, putting the earlier layer back on Destroy.
 */
using UnityEngine;
[System.Serializable]
public class C_GameDesContainer : ControlBase
{
	public C_GameDesContainer()  {  }

	// build MVP::model and view.
	public override void Build( NotificationCenter _perDefinedMsger )
	{
		name 	= "M_GameDesContainer";
		viewer 	= BuildView( "V_GameDesContainer", 2 );
		modeler = BuildModel( "M_GameDesContainer" );
		
		var msger = BuildMsger( _perDefinedMsger );
		
		var m	= modeler.GetComponent<M_GameDesContainer>();
		m.Viewer= viewer.GetComponent<V_GameDesContainer>();
		m.Msger	= msger;

		// The current layer is saved before it is overwritten so Destroy can restore it.
		oldClickLayer = ClickLayer.NowClickLayer;
		ClickLayer.NowClickLayer = 3;
	}

	int oldClickLayer;
	public override void Destroy()
	{
		// The layer is restored before base.Destroy runs the shared teardown.
		ClickLayer.NowClickLayer = oldClickLayer;
		base.Destroy();
	}
}
