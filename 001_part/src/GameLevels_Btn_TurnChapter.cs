/*
 * Turns the level map one chapter back or forward on release. The current chapter is read from
 * SeamapMenuData on the grandparent, and a page step of 1 for PreChapter or -1 for NxtChapter is
 * posted. The same chapter number goes out as the target area and as the EventParam of a
 * BeforePages or NextPages main_on_event.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class GameLevels_Btn_TurnChapter : MonoBehaviour
{
    
    public string BtnName;
    
    private Vector3 obj_pos;
    
    private int cur_Chapter;
    
    private SeamapMenuData MenuData = null;
    
    public virtual void Awake()
    {
    }
    
    public virtual void on_release()
    {
        DynamicObject eventData = new haxe.lang.DynamicObject();
        Reflect.setField(eventData, "EventType", "click");
        Reflect.setField(eventData, "EventNode", "GameLevels");
        Reflect.setField(eventData, "EventFrom", "UIGameLevels");
        MenuData = (SeamapMenuData) ((Component) transform.parent.parent).gameObject.GetComponent(typeof(SeamapMenuData));
        cur_Chapter = MenuData.cur_Chapter;
        // A BtnName other than the two cases posts no page step and leaves EventThingsName unset.
        if (BtnName == "PreChapter")
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "on_HxGameLevelsSetPageNum", 1);
            Reflect.setField(eventData, "EventThingsName", "BeforePages");
        }
        else if (BtnName == "NxtChapter")
        {
            NotificationCenter.DefaultCenter().PostNotification(this, "on_HxGameLevelsSetPageNum", -1);
            Reflect.setField(eventData, "EventThingsName", "NextPages");
        }
        Reflect.setField(eventData, "EventParam", cur_Chapter);
        
        // The chapter number becomes text, for example 3 gives "3", the same form ChapterBtn
        // posts.
        NotificationCenter.DefaultCenter().PostNotification(this, "setTargetAreaListener", Convert.ToString(cur_Chapter));
        NotificationCenter.DefaultCenter().PostNotification(this, "on_HxGameLevelsShowHideMenuAuto");
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventData);
    }
    
    public virtual void Main()
    {
    }
    
    public GameLevels_Btn_TurnChapter()
    {
    }
}
