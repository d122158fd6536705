/*
 * Builds the boat plunder screen, records in the model's ComeFrom where it was opened from, and
 * leaves the viewer inactive. The two Request methods ask the model to fetch data. Destroy runs
 * the model's M_Destroy before the base cleanup.
 */
using UnityEngine;

public class C_BoatPlunder : ControlBase
{
	M_BoatPlunder _model;
	
	public  C_BoatPlunder():base(){
		
	}
	
	public virtual void  Build (NotificationCenter _perDefinedMsger, string comeFrom)
	{
		name = "M_BoatPlunder";
        viewer = BuildView("V_BoatPlunder",7);
        modeler = BuildModel("M_BoatPlunder");
        var msger = BuildMsger (_perDefinedMsger);
        
        _model = modeler.GetComponent<M_BoatPlunder>();
        _model.Viewer = viewer.GetComponent<V_BoatPlunder>();
        _model.Msger = msger;
        _model.ComeFrom = comeFrom;
	    SetViewerActive(false);
	}
	
	public virtual void  Request_SeaData ()
	{
		_model.requestSeaData();
	}
	
	public virtual void  Request_GripData ()
	{
		_model.requestGripData();
	}

	public override void  Destroy ()
	{
		_model.M_Destroy();
	    base.Destroy();
	}
}
