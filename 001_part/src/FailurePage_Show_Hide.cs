/*
 * Shows or hides the failure page by moving it along local z, driven by three notifications.
 * isShow remembers the last show or hide request, and isInPage, set by
 * on_HxFailurePageHide_change, keeps the page hidden while true. When that flag turns false, the
 * remembered request is replayed, so a show that arrived while the page was held hidden still
 * takes effect.
 */
using System;
using Boo.Lang.Runtime;

[Serializable]
public class FailurePage_Show_Hide : UnityEngine.MonoBehaviour
{
    private bool isShow;
    private bool isInPage;

    public FailurePage_Show_Hide() { }

    public virtual void Awake()
    {
        NotificationCenter.DefaultCenter().AddObserver(this,"on_HxFailurePageShow");
        NotificationCenter.DefaultCenter().AddObserver(this,"on_HxFailurePageHide");
        NotificationCenter.DefaultCenter().AddObserver(this,"on_HxFailurePageHide_change");
    }

    public virtual void on_HxFailurePageShow(Notification e)
    {
        isShow = true;
        // A show request while isInPage is true is only recorded; the page appears later from the
        // change handler.
        if(!this.isInPage) this.showTransform();
    }

    public virtual void on_HxFailurePageHide(Notification e)
    {
        isShow = false;
        this.hideTransform();
    }

    /// <summary>
    /// Both helpers set x scale to 1; showing puts local z at -32 and hiding puts it at 10000.
    /// </summary>
    private void showTransform()
    {
        int scala_1 = 1;
        UnityEngine.Vector3 temp = this.transform.localScale;
        float _float_temp_x = scala_1;
        temp.x = _float_temp_x;
        UnityEngine.Vector3 vector3_set_ret = this.transform.localScale = temp;

        int pos_z = -32;
        UnityEngine.Vector3 temp_2 = this.transform.localPosition;
        float float_temp_z= pos_z;
        temp_2.z = float_temp_z;
        UnityEngine.Vector3 vector3_set_ret_2 = this.transform.localPosition = temp_2;
    }

    private void hideTransform()
    {
        int scala_0 = 1;
        UnityEngine.Vector3 temp = this.transform.localScale;
        float _float_temp_x_ = scala_0;
        temp.x = _float_temp_x_;
        UnityEngine.Vector3 vector3_set_ret = this.transform.localScale = temp;


        int pos_z = 10000;
        UnityEngine.Vector3 temp_2 = this.transform.localPosition;
        float float_temp_z= pos_z;
        temp_2.z = float_temp_z;
        UnityEngine.Vector3 vector3_set_ret_2 = this.transform.localPosition = temp_2;
    }

    public virtual void on_HxFailurePageHide_change(Notification e)
    {
        // e.data must be a boxed boolean: true hides at once, false restores the page according to
        // isShow.
        this.isInPage = RuntimeServices.UnboxBoolean(e.data);
        if(RuntimeServices.ToBool(e.data))
        {
            this.hideTransform();
        }else
        {
            if(this.isShow) this.showTransform();
            else this.hideTransform();
        }
    }

    public virtual void Main()
    {
    }
}
