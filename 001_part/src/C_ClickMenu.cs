/*
 * Builds the click menu and, while it exists, sets ClickLayer.NowClickLayer to 3. The previous
 * value is saved first so Destroy can restore it.
 */
using UnityEngine;

public class C_ClickMenu : ControlBase
{
	int lastClickLayer;
	
	public  C_ClickMenu():base(){
		
	}
	
	public override void  Build (NotificationCenter _perDefinedMsger)
	{
	    name = "M_ClickMenu";
        viewer = BuildView("V_ClickMenu",2);
        modeler = BuildModel("M_ClickMenu");
        var msger = BuildMsger (_perDefinedMsger);
        var model = modeler.GetComponent<M_ClickMenu>();
        model.Viewer = viewer.GetComponent<V_ClickMenu>();
        model.Msger = msger;
        lastClickLayer = ClickLayer.NowClickLayer;
        ClickLayer.NowClickLayer = 3;
	}
	
	public override void  Destroy ()
	{
		// The saved value is written back even if other code changed NowClickLayer while the menu
		// was open.
		ClickLayer.NowClickLayer = lastClickLayer;
		base.Destroy();			
	}
}
