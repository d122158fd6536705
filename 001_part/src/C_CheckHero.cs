/*
 * Builds the hero check view, model and messenger and links them, with name set to the view's name
 * rather than the model's. SetTipContent takes an index and data but has an empty body.
 */
using UnityEngine;
using haxe.lang;

public class C_CheckHero : ControlBase
{
	M_CheckHero _model;
	
	public  C_CheckHero():base(){
		
	}
	
	public override void  Build (NotificationCenter _perDefinedMsger)
	{
	    name = "V_CheckHero";
        viewer = BuildView("V_CheckHero",7);
        modeler = BuildModel("M_CheckHero");
        var msger = BuildMsger (_perDefinedMsger);
        
        _model = modeler.GetComponent<M_CheckHero>();
        _model.Viewer = viewer.GetComponent<V_CheckHero>();
        _model.Msger = msger;
	}
	public virtual void  SetTipContent (int index, object HeroItemInfo)
	{
		
	}
}
