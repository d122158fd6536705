/*
 * Builds and tears down a scrolling list of daily activity items in response to notifications.
 * init subscribes to three notification names and then posts "CreatePerfabDone". An "Init" event
 * carrying an array of entries clears the old list, resets the Slip scroller, sets its end edge
 * from the entry count, and builds one C_Activity_Item per entry over several frames. Items are
 * held in static fields shared by every instance. A "Hide" event destroys them and asks for this
 * control to be destroyed.
 */
using System;
using UnityEngine;
using System.Runtime;
using System.Collections;
using haxe.lang;
using Array = System.Array;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityScript.Lang;
[System.Serializable]
public class M_EverydayActivity : MonoBehaviour
{
    public V_EverydayActivity Viewer;
    public NotificationCenter Msger;
    private float EachPageShowNum;
    private int CurrentPage;
    private float EachPageDis;
    /// <summary>
    /// Row spacing: item i sits at y = i * Y_start, so the third item (i = 2) lands at about 2.257.
    /// </summary>
    [System.NonSerialized]
    private static float Y_start = 1.1284293F;
    [System.NonSerialized]
    public static C_Activity_Item[] AllItem;
    /// <summary>
    /// Bounds the loop in destoryHeroList, so it has to match the length of AllItem.
    /// </summary>
    [System.NonSerialized]
    public static int activityNum;
    public string HuoDong_Id;
    private Slip t;
    public M_EverydayActivity()
    {
        this.EachPageShowNum = 4;
        this.CurrentPage = 1;
        this.EachPageDis = 4.5F;
    }
    public virtual void Start()
    {
        this.init();
    }
    private void init()
    {
        this.t = this.Viewer.slip_t;
        // The observers are registered before CreatePerfabDone is posted, so they are already in
        // place when that notification goes out.
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxActivity_Init");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxActivityShowClose");
        NotificationCenter.DefaultCenter().AddObserver(this, "daily_activity_common_set", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
    }
    private IEnumerator on_HxActivity_Init(Notification e)
    {
        // Only "Init" events build the list; any other name ends the coroutine with nothing
        // changed.
        if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init"))
        {
            yield break;
        }
        // Old items are destroyed while activityNum still holds the previous count, before it is
        // overwritten below.
        M_EverydayActivity.destoryHeroList();
        object info = Reflect.field(e.data, "EventParam");
        object f = info;
        if (!(f is System.Array))
        {
            f = RuntimeServices.Coerce(f, typeof(System.Array));
        }
        M_EverydayActivity.activityNum = HxArray.getLength((System.Array)f);
        this.Set_Drag_Init();
        // The scroll end edge grows linearly with the count; for example, 5 entries give y ≈
        // 5.672.
        Vector3 _pos = new Vector3((float)0, 1.134335F * M_EverydayActivity.activityNum, (float)0);
        this.Set_Drag_nums(_pos);
        M_EverydayActivity.AllItem = new C_Activity_Item[M_EverydayActivity.activityNum];
        for (int i = 0; i < M_EverydayActivity.activityNum; i++)
        {
            object list = info;
            if (!(list is System.Array))
            {
                list = RuntimeServices.Coerce(list, typeof(System.Array));
            }
            object child = HxArray.getChildByIndex((System.Array)list, i);
            if (!(child is DynamicObject))
            {
                child = RuntimeServices.Coerce(child, typeof(DynamicObject));
            }
            DynamicObject ItemInfo = (DynamicObject)child;
            Vector3 itemPos = default(Vector3);
            itemPos.x = this.Viewer.StartPoint.transform.position.x;
            itemPos.y = i * M_EverydayActivity.Y_start;
            itemPos.z = this.Viewer.StartPoint.transform.position.z;
            C_Activity_Item activityItemControl = new C_Activity_Item();
            activityItemControl.Build(null, ((Component)this.Viewer.Grou_T).transform);
            activityItemControl._model.initActivityList(this.t, M_EverydayActivity.activityNum, ItemInfo, itemPos);
            M_EverydayActivity.AllItem[i] = activityItemControl;
            // Waits until a later frame, so items are created gradually rather than all at once.
            yield return new WaitForSeconds(0.0001F);
        }
        // Sent only after every item has been built.
        NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Activity_Item_Show_Area");
    }
    public static void destoryHeroList()
    {
        // Before the first Init, activityNum is 0, so the loop never touches the still-null
        // AllItem.
        for (int i = 0; i < M_EverydayActivity.activityNum; i++)
        {
            if (!RuntimeServices.EqualityOperator(M_EverydayActivity.AllItem[i], null))
            {
                M_EverydayActivity.AllItem[i].Destroy();
            }
        }
    }
    private void Set_Drag_nums(Vector3 _v)
    {
        Slip page_drag = this.Viewer.slip_t;
        page_drag.set_end_edge_pos_dis(_v);
    }
    public virtual void Set_Drag_Init()
    {
        Slip page_drag = this.Viewer.slip_t;
        page_drag.reset_page_pos();
    }
    public virtual void on_HxActivityShowClose(Notification e)
    {
        object _Switch1 = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(_Switch1, "Show"))
        {
            // While the list is shown, clicks go to layer 1; Hide sets it back to 0.
            ClickLayer.NowClickLayer = 1;
        }
        else
        {
            if (RuntimeServices.EqualityOperator(_Switch1, "Hide"))
            {
                M_EverydayActivity.destoryHeroList();
                NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_EverydayActivity");
                ClickLayer.NowClickLayer = 0;
            }
        }
    }
    private void daily_activity_common_set(Notification e)
    {
        // Only the scroll position is reset; the items themselves are left in place.
        this.t.reset_page_pos();
    }
}
