/*
 * Shows or hides the record window on "on_CSWMyRecordShowHideWin". It sets
 * ClickLayer.NowClickLayer to 2 while the window is shown and back to 1 after hiding.
 */
using System;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
//下属窗口的显示和关闭
public class MyRecord_ShowHideWin : MonoBehaviour
{
    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_CSWMyRecordShowHideWin");
    }

    public virtual System.Collections.IEnumerator on_CSWMyRecordShowHideWin(Notification e)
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
            // Hiding waits the default clip's length before restoring the click layer and
            // destroying the window object.
            yield return new WaitForSeconds(this.animation.clip.length);
            ClickLayer.NowClickLayer = 1;
            DestroyImmediate(this.transform.gameObject);
        }
    }
}
