/*
 * Plays the level selection menu's tween in or out on on_HxGameLevelsSelectShowClose. Show raises
 * the global click layer to 2 at once. Hide plays MenuTweenOut1 and lowers the layer to 1 only
 * after waiting.
 */
using System;
using System.Collections;
using haxe.lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class GameLevelsSelect_ShowClose : MonoBehaviour
{
    
    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGameLevelsSelectShowClose");
    }
    
    public virtual IEnumerator on_HxGameLevelsSelectShowClose(Notification e)
    {
        object thingsName = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(thingsName, "Show"))
        {
            ClickLayer.NowClickLayer = 2;
            ((Component) this).animation.Play("MenuTweenIn1");
        }
        else if (RuntimeServices.EqualityOperator(thingsName, "Hide"))
        {
            ((Component) this).animation.Play("MenuTweenOut1");
            // Waits for the length of the Animation's default clip and keeps click layer 2 in
            // place until then.
            yield return new WaitForSeconds(((Component) this).animation.clip.length);
            ClickLayer.NowClickLayer = 1;
        }
    }
    
    public virtual void Main()
    {
    }
    
    public GameLevelsSelect_ShowClose()
    {
    }
}
