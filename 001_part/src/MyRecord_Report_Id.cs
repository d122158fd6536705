/*
 * On release, asks the CrossServerWar_Data on "CrossServerWar(Clone)" to request war info for this
 * button's Id.
 */
using System;
using UnityEngine;

[Serializable]
//我的竞猜，回顾战报按钮
public class MyRecord_Report_Id : MonoBehaviour
{
    public int Id;
    private CrossServerWar_Data CrossWar_js;

    public virtual void on_release()
    {
        this.CrossWar_js = (CrossServerWar_Data)GameObject.Find("CrossServerWar(Clone)").GetComponent(typeof(CrossServerWar_Data));
        this.CrossWar_js.RequestWarInfo(this.Id);
    }
}
