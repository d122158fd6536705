using UnityEngine;
using System;
using Boo.Lang.Runtime;
using haxe.lang;

/// <summary>
/// One row of the mail list (its view: Open, the row; Select, its tick box, with SelectTick; the
/// Sender, Theme and Date texts; ReadTag, shown while unread). Its tick follows the window's select
/// all and cancel (all_select, all_cancel) and, ticked by hand, tells the logic
/// (Mail/UIMailAceept/Select {Id, Selected}); the row opens its letter in a copy of the letter view
/// (C_MailGet, Mail/UIMailAceept/Read Id), which closes with its Hide or back button.
/// </summary>
[Serializable]
public class M_Mail_Message_Button_Down_RT : MonoBehaviour
{
	public V_Mail Viewer;
	public NotificationCenter Msger;
	private DynamicObject mail;
	private GameObject letterView;
	private int index;
	private bool selected;
	private C_MailGet letter;

	public virtual void Start()
	{
		Viewer.HashMap["Open"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["Select"].Button.AddObserver(this, "on_release");
		Msger.AddObserver(this, "all_select");
		Msger.AddObserver(this, "all_cancel");
		show_select();
	}

	public virtual void HxMailAccept_Num(DynamicObject _mail, GameObject _letterView)
	{
		mail = _mail;
		letterView = _letterView;
		Viewer.HashMap["Sender"].text.text = RuntimeServices.op_Addition(Reflect.field(mail, "Sender"), string.Empty);
		Viewer.HashMap["Theme"].text.text = RuntimeServices.op_Addition(Reflect.field(mail, "Theme"), string.Empty);
		Viewer.HashMap["Date"].text.text = HxDate.time_to_string_e8(double.Parse(Std.@string(Reflect.field(mail, "Date"))));
		Viewer.HashMap["ReadTag"].GameObj.SetActive(!RuntimeServices.ToBool(Reflect.field(mail, "Read")));
	}

	public virtual void setIndex(int _index)
	{
		index = _index;
	}

	public virtual void on_release(Notification e)
	{
		if (e.data == Viewer.HashMap["Select"].GameObj)
		{
			selected = !selected;
			show_select();
			DynamicObject param = new DynamicObject();
			Reflect.setField(param, "Id", Reflect.field(mail, "Id"));
			Reflect.setField(param, "Selected", selected);
			send("Select", param);
		}
		else if (e.data == Viewer.HashMap["Open"].GameObj)
		{
			open_letter();
		}
	}

	public virtual void all_select()
	{
		selected = true;
		show_select();
	}

	public virtual void all_cancel()
	{
		selected = false;
		show_select();
	}

	private void show_select()
	{
		Viewer.HashMap["SelectTick"].GameObj.SetActive(selected);
	}

	private void open_letter()
	{
		close_letter();
		GameObject view = (GameObject)UnityEngine.Object.Instantiate(letterView);
		view.transform.parent = letterView.transform.parent;
		view.transform.localPosition = letterView.transform.localPosition;
		view.SetActive(true);
		letter = new C_MailGet();
		letter.Build(Msger, view, transform, string.Empty, mail, index);
		Viewer.HashMap["ReadTag"].GameObj.SetActive(false);
		ClickLayer.NowClickLayer = 2;
		send("Read", Reflect.field(mail, "Id"));
	}

	private void close_letter()
	{
		if (letter != null)
		{
			letter.Destroy();
			letter = null;
		}
	}

	private void send(string _thingsName, object _param)
	{
		DynamicObject info = new DynamicObject();
		Reflect.setField(info, "EventType", "click");
		Reflect.setField(info, "EventNode", "Mail");
		Reflect.setField(info, "EventFrom", "UIMailAceept");
		Reflect.setField(info, "EventThingsName", _thingsName);
		Reflect.setField(info, "EventParam", _param);
		NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", info);
	}

	public virtual void Mail_Destroy()
	{
		close_letter();
	}
}
