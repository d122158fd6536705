/*
 * On release, posts an on_UIChapterRewardShowClose notification whose EventThingsName is "Hide",
 * which ChapterReward_ShowCloseWin handles by moving the reward window off screen.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class ChapterReward_Close_Btn : MonoBehaviour
{
    
    public virtual void on_release()
    {
        haxe.lang.DynamicObject eventData = new haxe.lang.DynamicObject();
        Reflect.setField(eventData, "EventThingsName", "Hide");
        NotificationCenter.DefaultCenter().PostNotification(this, "on_UIChapterRewardShowClose", eventData);
    }
    
    public virtual void Main()
    {
    }
    
    public ChapterReward_Close_Btn()
    {
    }
}
