/*
 * Builds the pressed-state mail button model as a named child of a parent. It wires the model to
 * the view's V_MailBtnDown component and a messenger, and then passes it the button's string
 * array.
 */
using System;
using UnityEngine;

[Serializable]
public class C_MailBtnDown : ControlBase
{
	private  M_MailBtnDown _model;
	
    public virtual void Build( NotificationCenter _perDefinedMsger ,  GameObject _view, Transform parentObj , string[] arrObj )
    {
        viewer = _view;
        // The first array entry names the model object, so an empty arrObj throws an
        // IndexOutOfRangeException here.
        modeler = BuildModelChild( "M_MailBtnDown" , arrObj[0] , parentObj);
        NotificationCenter msger = BuildMsger( _perDefinedMsger );
        name = "C_MailBtnDown";
		_model = modeler.GetComponent<M_MailBtnDown>() ;
        _model.Viewer = viewer.GetComponent<V_MailBtnDown>() ;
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
		// Runs after Object.Destroy, which Unity defers until the end of the frame, so the model
		// component is still reachable.
		_model.Mail_Destroy();
    }
}
