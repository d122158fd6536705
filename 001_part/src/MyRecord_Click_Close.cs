/*
 * On release, posts a "hide" event to "on_CSWMyRecordShowHideWin", which closes the record window.
 */
using System;
using haxe.lang;
using UnityEngine;

[Serializable]
//竞猜查看回顾关闭按钮
public class MyRecord_Click_Close : MonoBehaviour
{
    private DynamicObject ev;

    public virtual void on_release()
    {
        this.ev = new DynamicObject();
        Reflect.setField(this.ev, "EventThingsName", "hide");
        NotificationCenter.DefaultCenter().PostNotification(this, "on_CSWMyRecordShowHideWin", this.ev);
    }
}
