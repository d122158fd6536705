/*
 * Drives the mail panel. Start builds the tab and bottom buttons and the list control, then
 * subscribes to button releases and to mail events. A release becomes either a state message on
 * the panel's own Msger, which the button components filter by their own names, or an event object
 * posted to the default center under "main_on_event". Replies come back through on_HxMailAccept
 * and on_HxMailWriteAccept, which switch on the event's EventThingsName. ClickLayer.NowClickLayer
 * is set to 0 when the panel hides, 1 while it is shown and 2 while a mail is being written.
 */
using UnityEngine;
using System;
using System.Collections;
[Serializable]
public class M_Mail : MonoBehaviour
{
	public ViewBase Viewer;
	private M_Mail_Set_Cut my_Mail_cut_set;
	C_Mail_Set_Cut C_Mail_Set_Cut;
	C_MailBtnDown C_MailBtnDown;
	C_MailBtn C_MailtitleBtn;
	C_MailBtn C_MailtitleBtn1;
	C_MailBtn C_MailtitleBtn2;
	C_MailBtnDown C_MailtitleBtn3;
	C_MailBtnDown C_MailtitleBtn4;
	C_Mail_Set_Cut C_Mail_Set_Cut2;
	C_Mail C_Mail;
	C_MailWrite C_MailWrite;
	C_AllInfoRightUp c_AllInfoRightUp;
	/// <summary>
	/// Both lists start empty, so an Init that arrives before get_mail_num or get_mail_ctr passes
	/// empty lists rather than null.
	/// </summary>
	ArrayList mailAll;
	ArrayList MailCtr;
	public NotificationCenter Msger;
	public M_Mail ()
	{
		mailAll = new ArrayList ();
		MailCtr = new ArrayList ();
	}
	/// <summary>
	/// Controls are built before any listener is added, because the Init and Hide handlers use
	/// C_Mail_Set_Cut and c_AllInfoRightUp and would otherwise find them null.
	/// </summary>
	public virtual void Start ()
	{
		initBtn ();
		init_mail ();
		AddEventListeners ();
	}
	
	public virtual void  AddEventListeners ()
	{
		Viewer.HashMap["CancelSelect"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["DeleteSelect"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["All"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["Private"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["System"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["SelectAll"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["WriteMail"].Button.AddObserver(this, "on_release");
		Viewer.HashMap["Hide"].Button.AddObserver(this, "on_release");
		
		my_Mail_cut_set = (M_Mail_Set_Cut)Viewer.HashMap["SlipObj"].GameObj.GetComponent("M_Mail_Set_Cut");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxMailAccept");
		NotificationCenter.DefaultCenter ().PostNotification(this ,"CreatePerfabDone");
		NotificationCenter.DefaultCenter ().AddObserver (this, "on_HxMailWriteAccept");
		Msger.AddObserver (this, "get_mail_num");
		Msger.AddObserver (this, "get_mail_ctr");
	}
	
	public virtual void  on_HxMailAccept ( Notification e)
	{
		
		// Names that match no branch are ignored. Init and Select cast EventParam to
		// DynamicObject, so a payload of any other type throws.
		string EventThingsName = Reflect.field (e.data, "EventThingsName") as string;
		if (EventThingsName == "Init") {
			on_HxMailAcceptInit ((haxe.lang.DynamicObject) (Reflect.field (e.data, "EventParam")));
		} else if (EventThingsName == "Select") {
			on_HxMailAcceptSelect ((haxe.lang.DynamicObject) (Reflect.field (e.data, "EventParam")));
		} else if (EventThingsName == "Show") {
			ClickLayer.NowClickLayer = 1;
		} else if (EventThingsName == "Hide") {
			// Hide lowers the click layer to 0, destroys the control built in init_mail and asks
			// for this control to be removed under the key "c_mail".
			ClickLayer.NowClickLayer = 0;
			c_AllInfoRightUp.Destroy ();
			NotificationCenter.DefaultCenter ().PostNotification (this, "On_Destory_Control", "c_mail");
			
		} else if (EventThingsName == "Reset") {
			// Reset does no work here; it relays the raw EventParam to the panel's listeners as a
			// mail index.
			Msger.PostNotification (this, "HxMailSelectFrame_mailindex", Reflect.field (e.data, "EventParam"));
		}
	}
	
	public virtual void  on_HxMailAcceptInit (haxe.lang.DynamicObject _v)
	{
		C_Mail_Set_Cut.initCutSet (_v, mailAll, MailCtr);
	}
	
	public virtual void  initBtn ()
	{
		
		C_MailtitleBtn = new C_MailBtn ();
		// Each array holds the button's key in Viewer.HashMap and then its position tag. The same
		// keys come back as the data of the status messages posted in on_release.
		String[] str = {"All", "top"};
		C_MailtitleBtn.Build (Msger, this.Viewer.HashMap ["All"].GameObj, this.transform, str);
		
		str = new String[]{"System", "top"};
		C_MailtitleBtn1 = new C_MailBtn ();
		C_MailtitleBtn1.Build (Msger, this.Viewer.HashMap ["System"].GameObj, this.transform, str);
		
		str = new String[]{"Private", "top"};
		C_MailtitleBtn2 = new C_MailBtn ();
		C_MailtitleBtn2.Build (Msger, this.Viewer.HashMap ["Private"].GameObj, this.transform, str);
		
		str = new String[]{"CancelSelect", "down1"};
		C_MailtitleBtn3 = new C_MailBtnDown ();
		C_MailtitleBtn3.Build (Msger, this.Viewer.HashMap ["CancelSelect"].GameObj, this.transform, str);
		
		str = new String[]{"DeleteSelect", "down2"};
		C_MailBtnDown deleteSelectBtn = new C_MailBtnDown ();
		deleteSelectBtn.Build (Msger, this.Viewer.HashMap ["DeleteSelect"].GameObj, this.transform, str);
		
		C_Mail_Set_Cut = new C_Mail_Set_Cut ();
		C_Mail_Set_Cut.Build (Msger, this.Viewer.HashMap ["SlipObj"].GameObj, this.transform);
	}
	
	public virtual void  init_mail ()
	{
		C_MailBtnDown = new C_MailBtnDown ();
		this.C_MailBtnDown.Build ();
		c_AllInfoRightUp = new C_AllInfoRightUp ();
		c_AllInfoRightUp.Build (Msger, 5 , 1 , 1 );
	}
	
	public virtual void  on_release ( Notification e)
	{
		// Each release is matched by reference against the known button objects. A release that
		// matches none of them does nothing.
		if (e.data == Viewer.HashMap["CancelSelect"].GameObj) {
			Msger.PostNotification (this, "set_DownBtn1_status", "CancelSelect");
			Msger.PostNotification (this, "all_cancel");
		}
		if (e.data == Viewer.HashMap["DeleteSelect"].GameObj) {
			Msger.PostNotification (this, "set_DownBtn2_status", "DeleteSelect");
		}
		if (e.data == Viewer.HashMap["All"].GameObj) {
			Msger.PostNotification (this, "set_TopBtn_status", "All");
		}
		if (e.data == Viewer.HashMap["Private"].GameObj) {
			Msger.PostNotification (this, "set_TopBtn_status", "Private");
		}
		if (e.data == Viewer.HashMap["System"].GameObj) {
			Msger.PostNotification (this, "set_TopBtn_status", "System");
		}
		if (e.data == Viewer.HashMap["SelectAll"].GameObj) {
			Msger.PostNotification (this, "set_DownBtn3_status", "SelectAll");
			Msger.PostNotification (this, "all_select");
		}
		if (e.data == Viewer.HashMap["WriteMail"].GameObj) {
			// Writing does not start here. The request goes to the default center, and the writer
			// is built only when on_HxMailWriteAccept later receives Init.
			haxe.lang.DynamicObject WriteMail = new haxe.lang.DynamicObject ();
			Reflect.setField(WriteMail, "EventType" , "click");
			Reflect.setField(WriteMail, "EventNode" , "Mail");
			Reflect.setField(WriteMail, "EventFrom" , "UIMailAceept");
			Reflect.setField(WriteMail, "EventThingsName" , "WriteMail");
			Reflect.setField(WriteMail, "EventParam" , null);
			NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", WriteMail);
			
		}
		if (e.data == Viewer.HashMap["Hide"].GameObj) {
			MailHide ();
		}
		
	}
	
	public virtual void  get_mail_num ( Notification e)
	{
		var _v  = e.data;
		// The payload must be an ArrayList or the cast throws. It replaces the stored list rather
		// than being merged into it.
		mailAll = (ArrayList)_v;
	}
	
	public virtual void  get_mail_ctr ( Notification e)
	{
		var _v  = e.data;
		MailCtr = (ArrayList)_v;
	}
	
	private void  MailHide ()
	{
		haxe.lang.DynamicObject MailCancelMsg = new haxe.lang.DynamicObject ();
		Reflect.setField(MailCancelMsg, "EventType" , "click");
		Reflect.setField(MailCancelMsg, "EventNode" , "Mail");
		Reflect.setField(MailCancelMsg, "EventFrom" , "UIMailAceept");
		Reflect.setField(MailCancelMsg, "EventThingsName" , "Hide");
		Reflect.setField(MailCancelMsg, "EventParam" , null);
		NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", MailCancelMsg);
	}
	
	public virtual void  on_HxMailAcceptSelect (haxe.lang.DynamicObject _v)
	{
		// A missing SelectNum converts to 0 and so counts as nothing selected. Negative values
		// match neither branch and leave both buttons unchanged.
		int num = Convert.ToInt32 (Reflect.field (_v, "SelectNum"));
		if (num > 0) {
			// Order matters: the cancel button also handles the delete message and falls back to
			// its plain look, so the cancel message must come second for it to stay highlighted.
			// For example, SelectNum 3 sends "DeleteSelecti", which the delete button matches as
			// its name plus "i", then "CancelSelecti".
			Msger.PostNotification (this, "set_DownBtn2_status", "DeleteSelecti");
			Msger.PostNotification (this, "set_DownBtn1_status", "CancelSelecti");
		} else if (num == 0) {
			Msger.PostNotification (this, "set_DownBtn2_status", "DeleteSelecte");
			Msger.PostNotification (this, "set_DownBtn1_status", "CancelSelecte");
		}
	}
	
	public virtual void  on_HxMailWriteAccept ( Notification e)
	{
		// Hide expects an earlier Init, since Init is what creates C_MailWrite. It returns the
		// click layer to the mail level, 1.
		if (object.Equals (Reflect.field (e.data, "EventThingsName"), "Hide")) {
			ClickLayer.NowClickLayer = 1;
			C_MailWrite.Destroy ();
			
		}
		if (object.Equals (Reflect.field (e.data, "EventThingsName"), "Init")) {
			C_MailWrite = new C_MailWrite ();
			C_MailWrite.Build (Msger, this.Viewer.HashMap["WriteMailObj"].GameObj, this.transform);
			ClickLayer.NowClickLayer = 2;
			NotificationCenter.DefaultCenter ().PostNotification (this, "set_WriteMailStatus");
			NotificationCenter.DefaultCenter ().PostNotification (this, "on_WriteAccept");
		}
		
		
	}
	
	public virtual void  Mail_Destroy ()
	{
		
		C_MailtitleBtn.Destroy ();
		C_MailtitleBtn1.Destroy ();
		C_MailtitleBtn2.Destroy ();
		C_MailtitleBtn3.Destroy ();
	
		if (C_Mail_Set_Cut2 != null) {
			C_Mail_Set_Cut2.Destroy ();
		}
		C_Mail_Set_Cut.Destroy ();
		// Every entry must be a C_Mail_Message_Button_Down_RT. An entry of any other type becomes
		// null through as, and the Destroy call then throws.
		for (int i = 0; i < MailCtr.Count; i++) {
			C_Mail_Message_Button_Down_RT thisMessage =MailCtr[i] as C_Mail_Message_Button_Down_RT;
			thisMessage.Destroy();
			
			
		}
	}
}
