using UnityEngine;
using System;
using System.Collections;
using Boo.Lang.Runtime;
using haxe.lang;

/// <summary>
/// The mail list (the view on M_Mail's "SlipObj": MailItem, the row copied for each mail; ObjFather,
/// where the rows go; StartObj, the first row's place; MailGet, the letter a row opens). SetMail
/// takes the logic's list (on_HxMailAccept Init, {Mails: [mail]}, a mail being the letter M_MailGet
/// shows: {Id, Sender, Theme, Date, Des, Read, Reply, Rewards}) and builds one row control per mail,
/// after destroying the last list's; it hands both lists back to M_Mail (get_mail_num,
/// get_mail_ctr), which destroys the rows when the window closes.
/// </summary>
[Serializable]
public class M_Mail_Set_Cut : MonoBehaviour
{
	public V_Mail Viewer;
	public NotificationCenter Msger;

	/// <summary>
	/// Row height, and the scroll extent per row.
	/// </summary>
	private float V_length = 0.625f;

	public virtual void Start()
	{
		Viewer.HashMap["MailItem"].GameObj.SetActive(false);
		Viewer.HashMap["MailGet"].GameObj.SetActive(false);
	}

	public virtual void SetMail(DynamicObject data, ArrayList mails, ArrayList ctrls)
	{
		for (int i = 0; i < ctrls.Count; i++)
		{
			((C_Mail_Message_Button_Down_RT)ctrls[i]).Destroy();
		}
		ctrls.Clear();
		mails.Clear();
		object list = Reflect.field(data, "Mails");
		int num = list == null ? 0 : HxArray.getLength((Array)list);
		Vector3 start = Viewer.HashMap["StartObj"].GameObj.transform.position;
		for (int i = 0; i < num; i++)
		{
			DynamicObject mail = (DynamicObject)RuntimeServices.Coerce(HxArray.getChildByIndex((Array)list, i), typeof(DynamicObject));
			GameObject row = (GameObject)UnityEngine.Object.Instantiate(Viewer.HashMap["MailItem"].GameObj);
			row.transform.parent = Viewer.HashMap["ObjFather"].GameObj.transform;
			row.transform.position = new Vector3(start.x, start.y - i * V_length, start.z);
			row.name = "Mail_item" + i;
			row.SetActive(true);
			C_Mail_Message_Button_Down_RT ctrl = new C_Mail_Message_Button_Down_RT();
			ctrl.Build(Msger, row, mail, i, Viewer.HashMap["MailGet"].GameObj, transform);
			mails.Add(mail);
			ctrls.Add(ctrl);
		}
		Slip slip = (Slip)Viewer.GetComponent(typeof(Slip));
		slip.reset_page_pos();
		slip.set_end_edge_pos_dis(new Vector3(0f, num * V_length, 0f));
		Msger.PostNotification(this, "get_mail_num", mails);
		Msger.PostNotification(this, "get_mail_ctr", ctrls);
	}

	/// <summary>
	/// The rows are M_Mail's to destroy (its MailCtr); the list's view goes with C_Mail_Set_Cut.
	/// </summary>
	public virtual void Mail_Destroy()
	{
	}
}
