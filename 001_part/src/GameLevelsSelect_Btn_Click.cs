/*
 * On release, posts a main_on_event click from UIGameLevelsSelect with EventThingsName EnterScene
 * and the inspector-set ButtonName as EventParam. It then posts on_ShowHideScene with true, so the
 * entry event is posted before the scene visibility change.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class GameLevelsSelect_Btn_Click : MonoBehaviour
{
    
    public string ButtonName;
    
    public virtual void on_release()
    {
        haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
        Reflect.setField(eventData, "EventType", "click");
        Reflect.setField(eventData, "EventNode", "GameLevels");
        Reflect.setField(eventData, "EventFrom", "UIGameLevelsSelect");
        Reflect.setField(eventData, "EventThingsName", "EnterScene");
        Reflect.setField(eventData, "EventParam", ButtonName);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
        NotificationCenter.DefaultCenter().PostNotification(this, "on_ShowHideScene", true);
    }
    
    public virtual void Main()
    {
    }
    
    public GameLevelsSelect_Btn_Click()
    {
    }
}
