/*
 * Runs a confirmation popup with a "do not show again" checkbox. All three buttons share
 * on_release, which tells them apart by comparing the notification's data with each button's game
 * object. The checkbox toggles the renderer of its selected mark and at once posts
 * "DeifyDoNotShowAgainStatus"; confirm posts "DeifyPopConfirm" and hides; cancel only hides. Both
 * posts go through Msger and carry the current type and the checkbox state, so Msger must be set
 * before any click.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class M_StrengthenPop : MonoBehaviour
{

    public V_StrengthenPop Viewer;
    public NotificationCenter Msger;

    /// <summary>
    /// Stays 1 until Show passes a type.
    /// </summary>
    int type = 1;
    public M_StrengthenPop() { }
    // Use this for initialization
    public virtual void Start()
    {
        AddEventListeners();
    }
    public virtual void AddEventListeners()
    {

        Viewer.DoNotShowAgainCheckBtn.AddObserver(this, "on_release");
        Viewer.ConfirmBtn.AddObserver(this, "on_release");
        Viewer.CancelBtn.AddObserver(this, "on_release");

    }

    void on_release(Notification e)
    {
        // e.data is the clicked button's game object.
        if (object.Equals(Viewer.DoNotShowAgainCheckBtn.gameObject, e.data))
        {
            setDoNotShowAgainStatus();
        }
        else if (object.Equals(Viewer.ConfirmBtn.gameObject, e.data))
        {

            DynamicObject obj = new DynamicObject();
            Reflect.setField(obj, "type", type);
            // The checkbox state is read from whether its selected mark is rendered.
            Reflect.setField(obj, "flag", Viewer.DoNotShowAgainSelectedObj.renderer.enabled);
            Msger.PostNotification(this, "DeifyPopConfirm", obj);

            Hide();
        }
        else if (object.Equals(Viewer.CancelBtn.gameObject, e.data))
        {
            Hide();
        }

    }

    // 不再显示按钮
    void setDoNotShowAgainStatus()
    {
        // Flips the mark, so each click alternates checked and unchecked.
        if (Viewer.DoNotShowAgainSelectedObj.renderer.enabled)
            Viewer.DoNotShowAgainSelectedObj.renderer.enabled = false;
        else
            Viewer.DoNotShowAgainSelectedObj.renderer.enabled = true;

        DynamicObject obj = new DynamicObject();
        Reflect.setField(obj, "type", type);
        Reflect.setField(obj, "flag", Viewer.DoNotShowAgainSelectedObj.renderer.enabled);
        Msger.PostNotification(this, "DeifyDoNotShowAgainStatus", obj);
    }

    public virtual void Show(int _type)
    {
        type = _type;
        // Every Show starts with the checkbox cleared.
        Viewer.DoNotShowAgainSelectedObj.renderer.enabled = false;
        Viewer.transform.localPosition = new Vector3(Viewer.transform.localPosition.x, Viewer.transform.localPosition.y, 10);
    }
    public virtual void Hide()
    {
        ClickLayer.NowClickLayer = 2;
        // Moving to world z -1100 takes the popup out of view; clicks return to layer 2.
        Viewer.transform.position = new Vector3(Viewer.transform.position.x, Viewer.transform.position.y, -1100);
    }

}
