/*
 * Gives a shown effect a timed lifetime. TimeOutinit schedules DestroyNow after the given number
 * of seconds, which destroys the Viewer's object and then this one. SetPosition places the Viewer.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
[Serializable]
public class M_ShowEffect : MonoBehaviour
{
    public V_ShowEffect Viewer;
    public NotificationCenter Msger;
    public virtual void Start()
    {
    }
    public virtual void TimeOutinit(float timeOut)
    {
        base.Invoke("DestroyNow", timeOut);
    }
    public virtual void SetPosition(Vector3 _pos)
    {
        Viewer.transform.position = _pos;
    }
    void DestroyNow()
    {
        UnityEngine.Object.DestroyObject(Viewer.gameObject);
        UnityEngine.Object.DestroyObject(gameObject);
    }
}
