/*
 * Runs a mail-compose panel. AddEventListeners wires the buttons and edit fields, and clears the
 * form. on_WriteAccept handles an "Init" notification by prefilling or unlocking the recipient.
 * on_release turns SendMail and Hide clicks into "main_on_event" notifications tagged
 * Mail/UIMailWrite. Before a send is posted, Get_param copies the three text meshes into the
 * shared field p; t_p is a scratch reference reused throughout.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[System.Serializable]
public class M_MailWriteContent : MonoBehaviour
{
    public ViewBase Viewer;
    private DynamicObject p;
    private TextMesh t_p;
    public NotificationCenter Msger;

    public virtual void Start() => AddEventListeners();

    public virtual new void AddEventListeners()
    {
        // All five buttons report to on_release, which tells them apart by comparing e.data with
        // each GameObj; only SendMail and Hide produce a notification there.
        Viewer.HashMap["Recipient"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["Theme"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["Content"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["SendMail"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["Hide"].Button.AddObserver(this, "on_release");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_WriteAccept");
        C_EditText t_editText = null;
        t_editText = new C_EditText();
        t_editText.Build(Msger, Viewer.HashMap["ContentTxt"].GameObj, this.transform);
        t_editText.setEnabled(true, 200);
        // This second instance is built for RecipientTxt and then built again for ThemeTxt, so
        // both fields go through one C_EditText, each with setEnabled's second argument 16,
        // against 200 for content.
        t_editText = new C_EditText();
        t_editText.Build(Msger, Viewer.HashMap["RecipientTxt"].GameObj, this.transform);
        t_editText.setEnabled(true, 16);
        t_editText.Build(Msger, Viewer.HashMap["ThemeTxt"].GameObj, this.transform);
        t_editText.setEnabled(true, 16);
        // All three text meshes are emptied so the form opens blank.
        t_p = (TextMesh)(Viewer.HashMap["RecipientTxt"].GameObj.GetComponent(typeof(TextMesh)));
        t_p.text = String.Empty;
        t_p = (TextMesh)(Viewer.HashMap["ThemeTxt"].GameObj.GetComponent(typeof(TextMesh)));
        t_p.text = String.Empty;
        t_p = (TextMesh)(Viewer.HashMap["ContentTxt"].GameObj.GetComponent(typeof(TextMesh)));
        t_p.text = String.Empty;
    }
    public virtual new void on_WriteAccept(Notification e)
    {
        object t_event = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(t_event, "Init"))
        {
            GuiButton t_btn = (GuiButton)(Viewer.HashMap["Recipient"].GameObj.GetComponent("GuiButton"));
            TextMesh t_mesh = (TextMesh)(Viewer.HashMap["RecipientTxt"].GameObj.GetComponent(typeof(TextMesh)));
            // A truthy EventParam fills the recipient and disables its button; otherwise the
            // recipient is cleared and the button re-enabled.
            if (RuntimeServices.ToBool(Reflect.field(e.data, "EventParam")))
            {
                t_btn.IsCanClick = false;
                // Adding to an empty string turns the parameter into text, for example 42 becomes
                // "42".
                t_mesh.text = RuntimeServices.op_Addition(String.Empty, 
                    Reflect.field(e.data, "EventParam"));
            }
            else
            {
                t_mesh.text = String.Empty;
                t_btn.IsCanClick = true;
            }
        }
    }

    public virtual new void on_release(Notification e)
    {
        M_MailWriteContent TO = this;
        DynamicObject t_param = new DynamicObject();
        //设置基本数据
        Reflect.setField(t_param, "EventType", "click");
        Reflect.setField(t_param, "EventNode", "Mail");
        Reflect.setField(t_param, "EventFrom", "UIMailWrite");
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["SendMail"].GameObj))
        {
            // Get_param must run first because it rebuilds p from the fields' current text.
            TO.Get_param();
            Reflect.setField(t_param, "EventParam", p);
            Reflect.setField(t_param, "EventThingsName", "Send");
            NotificationCenter.DefaultCenter().PostNotification(this, 
                "main_on_event", t_param);
        }
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["Hide"].GameObj))
        {
            // Hide carries no payload, only the "Hide" event name.
            Reflect.setField(t_param, "EventParam", null);
            Reflect.setField(t_param, "EventThingsName", "Hide");
            NotificationCenter.DefaultCenter().PostNotification(this, 
                "main_on_event", t_param);
        }
    }

    public virtual new void Mail_Destroy()
    {
    }
    private void Get_param()
    {
        // p is replaced on every call, so an object already posted is not changed by a later send.
        p = new DynamicObject();
        t_p = (TextMesh)(Viewer.HashMap["RecipientTxt"].GameObj.GetComponent(typeof(TextMesh)));
        // Recipient, theme and body are stored under GetPeople, Theme and Contain.
        Reflect.setField(p, "GetPeople", t_p.text);

        t_p = (TextMesh)Viewer.HashMap["ThemeTxt"].GameObj.GetComponent(typeof(TextMesh));
        Reflect.setField(p, "Theme", t_p.text);

        t_p = (TextMesh)(Viewer.HashMap["ContentTxt"].GameObj.GetComponent(typeof(TextMesh)));
        Reflect.setField(p, "Contain", t_p.text);
    }
}
