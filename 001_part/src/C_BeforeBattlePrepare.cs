/*
 * Builds the pre-battle preparation screen and calls the model's Init once its view and messenger
 * are assigned. The model is kept only in a local variable.
 */
using UnityEngine;

public class C_BeforeBattlePrepare : ControlBase
{

	public  C_BeforeBattlePrepare():base(){
	
	}
	
	//构建MVC	
	public override void Build (NotificationCenter _perDefinedMsger)
	{
		name = "M_BeforeBattlePrepare";
    	viewer = BuildView("V_BeforeBattlePrepare", 5);
    	modeler = BuildModel("M_BeforeBattlePrepare");
        var msger = BuildMsger (_perDefinedMsger);
        var model = modeler.GetComponent<M_BeforeBattlePrepare>();
        model.Viewer = viewer.GetComponent<V_BeforeBattlePrepare>();
        model.Msger = msger;
        model.Init ();
	}

}
