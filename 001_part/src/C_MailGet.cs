/*
 * Builds a model for reading one mail, wires it to the view's V_Mail component and a messenger,
 * and then has it load the message from param at index.
 */
using System;
using UnityEngine;

[Serializable]
public class C_MailGet : ControlBase
{
	private  M_MailGet _model;
	
    public virtual void Build( NotificationCenter _perDefinedMsger ,  GameObject _view, Transform parentObj ,  string arrObj , haxe.lang.DynamicObject param , int index )
    {
        viewer = _view;
        modeler = BuildModelChild( "M_MailGet" , parentObj );
        NotificationCenter msger = BuildMsger( _perDefinedMsger );

		_model = modeler.GetComponent<M_MailGet>() ;
        _model.Viewer = viewer.GetComponent<V_Mail>() ;
        _model.Msger = msger ;

		// Runs last, so the model already has its Viewer and Msger when it loads the mail.
		_model.GetMailMsg(param,index);
    }

    public virtual GameObject BuildModelChild( string _ModelName , Transform parentObj)   //加入鍵結父類
    {
        GameObject retObj = new GameObject("M_MailGet");
        retObj.AddComponent(_ModelName);
        // The object is placed one level above parentObj, under that transform's parent. If
        // parentObj sits at the scene root, the new object also ends up at the root.
        retObj.transform.parent = parentObj.parent ;
        return retObj;
    }

    public override void Destroy()
    {
        UnityEngine.Object.Destroy( modeler ) ;
        UnityEngine.Object.Destroy( viewer ) ;
		_model.Mail_Destroy();
    }
}
