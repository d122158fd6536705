/*
 * Builds the hero properties panel's view, model and messenger and links them. Show passes a
 * position to the model, so it relies on Build having set _model.
 */
using UnityEngine;

public class C_BagHeroPropertiesPanel : ControlBase
{
	M_BagHeroPropertiesPanel _model;
	
	public  C_BagHeroPropertiesPanel():base(){
		
	}
	
	public override void  Build (NotificationCenter _perDefinedMsger)
	{
		viewer = BuildView("V_BagHeroPropertiesPanel", 3);
		name = "M_BagHeroPropertiesPanel";
		modeler = BuildModel("M_BagHeroPropertiesPanel");
		var msger = BuildMsger(_perDefinedMsger);
		
		_model = modeler.GetComponent<M_BagHeroPropertiesPanel>();
		_model.Viewer = viewer.GetComponent<V_BagHeroPropertiesPanel>();
		_model.Msger = msger;
	}
	
	public virtual void  Show (Vector3 _pos)
	{
		_model.Show(_pos);
	}
}
