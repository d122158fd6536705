/*
 * Builds the chat page and remembers ClickLayer.NowClickLayer at that moment. Destroy clears the
 * model's data and puts that value back before base cleanup.
 */
using UnityEngine;

public class C_ChatPage : ControlBase
{
	int lastClilckLayer;
	
	public  C_ChatPage():base(){
		
	}
	
	public override void  Build (NotificationCenter _perDefinedMsger)
	{
	    name = "M_ChatPage";
        viewer = BuildView("V_ChatPage",4);
        modeler = BuildModel("M_ChatPage");
        var msger = BuildMsger (_perDefinedMsger);
        var model = modeler.GetComponent<M_ChatPage>();
        model.Viewer = viewer.GetComponent<V_ChatPage>();
        model.Msger = msger;
        lastClilckLayer = ClickLayer.NowClickLayer;
   
	}
	
	public override void  Destroy ()
	{
		var _model = modeler.GetComponent<M_ChatPage>();
		_model.cleanData();
		ClickLayer.NowClickLayer = lastClilckLayer;
		base.Destroy();			
	}
	
	/// <summary>
	/// Shows or hides by setting z to 0 or 1000 while x and y stay as they are. The view is never
	/// deactivated here, and base.SetViewerActive is not called.
	/// </summary>
	public override void  SetViewerActive (bool _active)
	{
		var pos = viewer.transform.localPosition;
		if (_active)
		{
			pos.z = 0;
		}
		else
		{
			pos.z = 1000;
		}
		viewer.transform.localPosition = pos;
	}
}
