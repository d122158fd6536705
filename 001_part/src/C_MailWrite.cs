/*
 * Builds the mail-writing model as a child of a parent. It links the model to the view's V_Mail
 * component and a messenger, and then switches the model into its writing state.
 */
using System;
using UnityEngine;

[Serializable]
public class C_MailWrite : ControlBase
{
	private  M_MailWrite _model;
	
    public virtual void Build( NotificationCenter _perDefinedMsger ,  GameObject _view, Transform parentObj )
    {
        viewer = _view;
        modeler = BuildModelChild( "M_MailWrite" , parentObj ); 
        NotificationCenter msger = BuildMsger( _perDefinedMsger );
		
		_model = modeler.GetComponent<M_MailWrite>() ;
        _model.Viewer = viewer.GetComponent<V_Mail>() ;
        _model.Msger = msger ;
		// Called only after Viewer and Msger are assigned, so both are set when the status
		// changes.
		_model.set_WriteMailStatus();
    }
    
    public virtual GameObject BuildModelChild( string _ModelName , Transform parentObj)   //加入鍵結父類
    {
        GameObject retObj = new GameObject("M_MailWrite");
        retObj.AddComponent(_ModelName);
        retObj.transform.parent = parentObj ;
        return retObj;
    }

    public override void Destroy()
    {
        // Only the model object is destroyed here; the view passed to Build stays in place.
        UnityEngine.Object.Destroy( modeler ) ;
		_model.Mail_Destroy();
    }
}
