/*
 * Drives one row of a fire-fighting report list. Init reads Time, Report and Url from a dynamic
 * data object, fills the viewer's description and time texts, and keeps the Url as a string. It
 * also registers this object with the view button so on_release receives its notifications. When
 * the button is the sender, a "main_on_event" click notification carrying the stored Url is
 * posted, so Init must run before any release.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using Random = UnityEngine.Random;
using Object = UnityEngine.Object;

[Serializable]
public class M_FireFightingReportItem : MonoBehaviour
{
    public V_FireFightingReportItem Viewer;

    public NotificationCenter Msger;

    private string urlId;

    private TinyUI UI;

    public M_FireFightingReportItem()
    {
        UI = TinyUI.Instance();
    }

    public virtual void Init(haxe.lang.DynamicObject data)
    {
        Viewer.ViewBtn.AddObserver(this, "on_release");

        object time = Reflect.field(data, "Time");
        object report = Reflect.field(data, "Report");
        object url = Reflect.field(data, "Url");
        // Non-string Url values are coerced to string so the cast below cannot fail on type.
        if (!(url is string))
        {
            url = RuntimeServices.Coerce(url, typeof(string));
        }
        urlId = (string)url;
        // The report text is prefixed with a fixed tag string before display.
        Viewer.DesText.change_text(RuntimeServices.op_Addition("<s:0.044>",
            report));
        // Time must unbox to a double for the date formatter.
        UI.SetObjText(Viewer.TimeText,
            HxDate.time_to_string_e8(RuntimeServices.UnboxDouble(time)));

    }

    public virtual void on_release(Notification e)
    {
        object sender = e.data;

        // Notifications from any other sender are ignored.
        if (RuntimeServices.EqualityOperator(sender, Viewer.ViewBtn.gameObject))
        {
            haxe.lang.DynamicObject viewEvent = new haxe.lang.DynamicObject();
            Reflect.setField(viewEvent, "EventType", "click");
            Reflect.setField(viewEvent, "EventNode", "FireFighting");
            Reflect.setField(viewEvent, "EventFrom", "UIFireFighting");
            Reflect.setField(viewEvent, "EventThingsName", "View");
            // Carries the Url kept by Init, which is null if Init never ran.
            Reflect.setField(viewEvent, "EventParam", urlId);
            NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", viewEvent);
        }
    }
}
