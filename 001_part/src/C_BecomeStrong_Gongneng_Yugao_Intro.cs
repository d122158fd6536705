/*
 * Builds an intro panel whose view is cloned from a transform the caller already holds, not loaded
 * by name. The clone is placed under _parent at local position _pos, and a model object is built
 * and linked to it.
 */
using UnityEngine;

public class C_BecomeStrong_Gongneng_Yugao_Intro : ControlBase
{
	public M_BecomeStrong_Gongneng_Yugao_Intro _model;
	
	public  C_BecomeStrong_Gongneng_Yugao_Intro():base(){
		
	}
	
	public virtual void  Build (NotificationCenter _perDefinedMsger, Transform trans, Transform _parent, Vector3 _pos)
	{
	    name = "M_BecomeStrong_Gongneng_Yugao_Intro";
        viewer = BuildView(trans, _parent, _pos);
        modeler = BuildModel("M_BecomeStrong_Gongneng_Yugao_Intro");
        var msger = BuildMsger (_perDefinedMsger);
        _model = modeler.GetComponent<M_BecomeStrong_Gongneng_Yugao_Intro>();
        _model.Viewer = viewer.GetComponent<V_BecomeStrong_Gongneng_Yugao_Intro>();
        _model.Msger = msger;
   
	}
	
	public override void  Destroy ()
	{
	  	base.Destroy();			
	}
	
		/// <summary>
		/// Instantiating a Transform clones its whole GameObject. Setting localPosition after the
		/// parent change keeps _pos relative to _parent.
		/// </summary>
		public virtual GameObject BuildView (Transform trans, Transform _parent, Vector3 _pos)
	{
		var obj = (Transform)Object.Instantiate (trans);
		var _pare = _parent as Transform;
		obj.parent = _pare;
		obj.localPosition = _pos;		
		return obj.gameObject;
	}
}
