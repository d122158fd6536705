/*
 * Plays the guess window's show or hide animation on "on_CSWMyGuessShowHideWin" and switches
 * ClickLayer.NowClickLayer between 2 and 1.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
//竞猜主显示和隐藏窗口
public class MyGuess_ShowHideWin : MonoBehaviour
{
    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_CSWMyGuessShowHideWin");
    }

    /// <summary>
    /// This is a coroutine-shaped handler, so the hide branch can wait out the animation before
    /// destroying the window.
    /// </summary>
    public virtual System.Collections.IEnumerator on_CSWMyGuessShowHideWin(Notification e)
    {
        var EventThingsName = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(EventThingsName, "show"))
        {
            ClickLayer.NowClickLayer = 2;
            this.animation.Play("Windows_Show");
        }
        else if (RuntimeServices.EqualityOperator(EventThingsName, "hide"))
        {
            this.animation.Play("Windows_Hide");
            // Waits the length of the default clip, then restores click layer 1 and destroys the
            // window object.
            yield return new WaitForSeconds(this.animation.clip.length);
            ClickLayer.NowClickLayer = 1;
            DestroyImmediate(this.transform.gameObject);
        }
    }
}
