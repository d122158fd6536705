/*
 * Opens a mail-writing window on request and tears it down on request, with both handlers
 * registered on the default notification center at Start. set_WriteMailStatus clones the
 * WriteMailObj template under WriteMailParent at a fixed position. It then builds a new
 * C_MailWriteContent with Msger, the clone and this transform. set_MailWriteContent_Destroy calls
 * that object's Destroy.
 */
using System;
using UnityEngine;
[Serializable]
public class M_MailWrite : MonoBehaviour
{
	public ViewBase Viewer;
	
	private string btnName;
	
	private string type;
	
	private bool select;
	
	private C_MailWriteContent C_MailWriteContent;
	
	public NotificationCenter Msger;
	
	public Transform WriteMail_p;
	
	public virtual void  Start ()
	{
		AddEventListeners();
	}
	public virtual void  AddEventListeners ()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "set_WriteMailStatus");
		NotificationCenter.DefaultCenter().AddObserver(this, "set_MailWriteContent_Destroy");
	}
	public virtual void  set_WriteMailStatus ()
	{
		UnityEngine.Vector3 np = new UnityEngine.Vector3(9.930598f, 0.07124329f, 33f);
		UnityEngine.Transform writeMail = (UnityEngine.Transform)UnityEngine.Object.Instantiate(((ObjGameObject)this.Viewer.HashMap["WriteMailObj"]).GameObj.transform, np, UnityEngine.Quaternion.identity);
		writeMail.parent = ((ObjGameObject)this.Viewer.HashMap["WriteMailParent"]).GameObj.transform;
		this.C_MailWriteContent = new C_MailWriteContent();
		this.C_MailWriteContent.Build(this.Msger, writeMail.gameObject, base.transform);
		Und3WindowId.SetId(25, 27);
	}
	public virtual void  Mail_Destroy ()
	{
		this.C_MailWriteContent.Destroy();
	}
	/// <summary>
	/// set_WriteMailStatus must have run first, since C_MailWriteContent is assigned only there.
	/// </summary>
	public virtual void  set_MailWriteContent_Destroy ()
	{
		Mail_Destroy();
	}
}
