/*
 * Builds the model for the content of a mail being written, as a child object named
 * M_MailWriteContent under a parent. It gives the model the view's V_Mail component and a
 * messenger, and it starts no model action during Build.
 */
using System;
using UnityEngine;

[Serializable]
public class C_MailWriteContent : ControlBase
{
	private  M_MailWriteContent _model;
	
    public virtual void Build( NotificationCenter _perDefinedMsger ,  GameObject _view, Transform parentObj  )
    {
        viewer = _view;
        modeler = BuildModelChild( "M_MailWriteContent" , parentObj );
        NotificationCenter msger = BuildMsger( _perDefinedMsger );

		_model = modeler.GetComponent<M_MailWriteContent>() ;
        _model.Viewer = viewer.GetComponent<V_Mail>() ;
        _model.Msger = msger ;

    }
    
    
    public virtual GameObject BuildModelChild( string _ModelName , Transform parentObj)   //加入鍵結父類
    {
        GameObject retObj = new GameObject("M_MailWriteContent");
        retObj.AddComponent(_ModelName);
        retObj.transform.parent = parentObj ;
        return retObj;
    }

    public override void Destroy()
    {
        UnityEngine.Object.Destroy( modeler ) ;
        UnityEngine.Object.Destroy( viewer ) ;
		// Unity defers Object.Destroy until the end of the frame, so Mail_Destroy still reaches
		// the live component after both destroys are requested.
		_model.Mail_Destroy();
    }
}
