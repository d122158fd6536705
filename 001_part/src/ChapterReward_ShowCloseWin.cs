/*
 * Shows or hides the chapter reward window on on_UIChapterRewardShowClose. Show places it at the
 * local position of its CenterPoint sibling and sets the global click layer to 2. Hide moves it to
 * local x 1000, keeping y and z, and sets the layer back to 1. Other EventThingsName values do
 * nothing.
 */
using System;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class ChapterReward_ShowCloseWin : MonoBehaviour
{
    
    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_UIChapterRewardShowClose");
    }
    
    public virtual void on_UIChapterRewardShowClose(Notification e)
    {
        object thingsName = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(thingsName, "Show"))
        {
            transform.localPosition = transform.parent.Find("CenterPoint").localPosition;
            ClickLayer.NowClickLayer = 2;
        }
        else if (RuntimeServices.EqualityOperator(thingsName, "Hide"))
        {
            int hiddenX = 1000;
            Vector3 position = transform.localPosition;
            transform.localPosition = new Vector3(position.x = hiddenX, position.y, position.z);
            ClickLayer.NowClickLayer = 1;
        }
    }
    
    public virtual void Main()
    {
    }
    
    public ChapterReward_ShowCloseWin()
    {
    }
}
