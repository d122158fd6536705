/*
 * On release, posts a main_on_event click from UIGameLevelsSelect with EventThingsName Hide and a
 * null EventParam. This object changes nothing itself, and whatever listens to main_on_event
 * decides what Hide does.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class GameLevelsSelect_Close_Btn : MonoBehaviour
{
    
    public virtual void on_release()
    {
        haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
        Reflect.setField(eventData, "EventType", "click");
        Reflect.setField(eventData, "EventNode", "GameLevels");
        Reflect.setField(eventData, "EventFrom", "UIGameLevelsSelect");
        Reflect.setField(eventData, "EventThingsName", "Hide");
        Reflect.setField(eventData, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
    }
    
    public virtual void Main()
    {
    }
    
    public GameLevelsSelect_Close_Btn()
    {
    }
}
