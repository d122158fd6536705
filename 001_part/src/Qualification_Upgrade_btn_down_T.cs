/*
 * On release with ThingsName "Hide", moves the upgrade page out to x 10 and puts the property
 * panel's right part back at x 0 and y 0. It then shows the property title through
 * people_property_title_visible_set and posts a click event carrying ThingsName to main_on_event.
 * Any other ThingsName does nothing.
 */
using System;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Qualification_Upgrade_btn_down_T : MonoBehaviour
{
    public string ThingsName;
    public Transform Qualification_Upgrade;
    public Transform pp;
    public Transform TitleRootObj;

    public Qualification_Upgrade_btn_down_T()
    {
    }

    public virtual void on_release()
    {
        if (this.ThingsName == "Hide")
        {
            ClickLayer.NowClickLayer = 1;
            haxe.lang.DynamicObject eventData;
            // Both paths are searched under pp; only the named coordinates change, and the others
            // keep their values.
            UnityEngine.Vector3 upgradePosition = pp.Find("Qualification_Upgrade").localPosition;
            upgradePosition.x = 10;
            pp.Find("Qualification_Upgrade").localPosition = upgradePosition;
            UnityEngine.Vector3 rightPosition = pp.Find("People_Property/People_Property_right").localPosition;
            rightPosition.x = 0;
            pp.Find("People_Property/People_Property_right").localPosition = rightPosition;
            rightPosition = pp.Find("People_Property/People_Property_right").localPosition;
            rightPosition.y = 0;
            pp.Find("People_Property/People_Property_right").localPosition = rightPosition;
            TitleRootObj.SendMessage("people_property_title_visible_set", true);
            eventData = new haxe.lang.DynamicObject();
            Reflect.setField(eventData, "EventType", "click");
            Reflect.setField(eventData, "EventNode", "PersonQualityLvUp");
            Reflect.setField(eventData, "EventFrom", "UIPersonQualityLvUpHide");
            Reflect.setField(eventData, "EventThingsName", this.ThingsName);
            NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
        }
    }
}
