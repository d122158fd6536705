/*
 * Builds the bag hero model panel by name and wires its view and messenger. Only then is _yer
 * passed to the model through SetClickedLyer. Destroy lets the model clean up before the base
 * class.
 */
using UnityEngine;

public class C_BagHeroModelPanel : ControlBase
{
	M_BagHeroModelPanel _model;
	
	public  C_BagHeroModelPanel():base(){
		
	}
	
	public virtual void  Build (NotificationCenter _perDefinedMsger, int _yer)
	{
		viewer = BuildView("V_BagHeroModelPanel", 4);
		name = "M_BagHeroModelPanel";
		modeler = BuildModel("M_BagHeroModelPanel");
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_BagHeroModelPanel>();
		_model.Viewer = viewer.GetComponent<V_BagHeroModelPanel>();
		_model.Msger = msger;
		
		_model.SetClickedLyer(_yer);
	}

	public override void  Destroy ()
	{
		_model.Destroy();
		base.Destroy();
	}
}
