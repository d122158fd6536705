/*
 * Builds one mail button's model as a child object under a given parent and ties it to a view
 * passed in and a messenger. It then hands the model the full string array.
 */
using System;
using UnityEngine;

[Serializable]
public class C_MailBtn : ControlBase
{
	private  M_MailBtn _model;
	
    public virtual void Build( NotificationCenter _perDefinedMsger ,  GameObject _view, Transform parentObj , string[] arrObj )
    {
        viewer = _view;
        // arrObj[0] becomes the new object's name, so arrObj needs at least one element or this
        // throws.
        modeler = BuildModelChild( "M_MailBtn" , arrObj[0] , parentObj );
        NotificationCenter msger = BuildMsger( _perDefinedMsger );

		_model = modeler.GetComponent<M_MailBtn>() ;
        _model.Viewer = viewer.GetComponent<V_MailBtn>() ;
        _model.Msger = msger ;

		_model.setTypeObj(arrObj);
    }

    public virtual GameObject BuildModelChild( string _ModelName , string _controlname , Transform parentObj)   //加入鍵結父類
    {
        GameObject retObj = new GameObject(_controlname);
        retObj.AddComponent(_ModelName);
        retObj.transform.parent = parentObj ;
        return retObj;
    }
    
    public override void Destroy()
    {
        UnityEngine.Object.Destroy( modeler ) ;
        UnityEngine.Object.Destroy( viewer ) ;
		// Object.Destroy is deferred by Unity until the end of the frame, so _model can still be
		// called after it.
		_model.Mail_Destroy();
    }
}
