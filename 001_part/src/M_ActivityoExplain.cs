/// <summary>
/// Shows an activity's explanation text in a panel and animates the panel in and out. Awake
/// subscribes on_showActivity, which copies the record's Tip into the TextWarp. Start caches the
/// Animation and subscribes the show/hide handler. A background click posts Hide, which plays the
/// hide clip and then destroys both this object and the Viewer's.
/// </summary>
public class M_ActivityoExplain : UnityEngine.MonoBehaviour {
    public V_ActivityoExplain Viewer;
    public NotificationCenter Msger;
    private UnityEngine.Animation anim;
    public M_ActivityoExplain() {
    }
    void Awake() {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_showActivity");
    }
    void Start() {
        anim = (UnityEngine.Animation)Viewer.ActivityoExplain.GetComponent("Animation");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxActivityoExplainShowClose");
        Viewer.ActivityExplainBg.AddObserver(this, "on_release");
    }
    /// <summary>
    /// This runs as an iterator. 'Show' plays the show clip at once, while 'Hide' waits for the
    /// length of anim.clip, the Animation's default clip, before destroying anything. Any other
    /// value does nothing.
    /// </summary>
    public virtual System.Collections.IEnumerator on_HxActivityoExplainShowClose(Notification e) {
        object e_type = Reflect.field(e.data, "EventThingsName");
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_type, "Show")) {
            anim.Play("Battle_Array_Hero_Info_Page_Show");
        }
        else {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(e_type, "Hide")) {
                anim.Play("Battle_Array_Hero_Info_Page_Hide");
                yield return (object)new UnityEngine.WaitForSeconds(anim.clip.length);
                UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
                UnityEngine.Object.Destroy(((UnityEngine.Component)Viewer).gameObject);
            }
        }
    }
    public virtual void on_showActivity(Notification e) {
        object eventParam = Reflect.field(e.data, "EventParam");
        if (!(eventParam is haxe.lang.DynamicObject)) {
            eventParam = Boo.Lang.Runtime.RuntimeServices.Coerce(eventParam, typeof(haxe.lang.DynamicObject));
        }
        haxe.lang.DynamicObject param = (haxe.lang.DynamicObject)eventParam;
        TextWarp mtWarp = (TextWarp)((UnityEngine.Component)Viewer.ActivityoExplain_Text).GetComponent("TextWarp");
        TextWarp extraOpen = mtWarp;
        object value = Reflect.field(param, "Tip");
        extraOpen.or_text = (string)Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(string));
    }
    /// <summary>
    /// Sets ClickLayer back to 1 from the 2 that M_Activity_Item set when opening the panel, then
    /// requests Hide on the same notification that showed it.
    /// </summary>
    private void on_release(Notification e) {
        ClickLayer.NowClickLayer = 1;
        haxe.lang.DynamicObject dynamicObject = new haxe.lang.DynamicObject();
        Reflect.setField(dynamicObject, "EventType", "click");
        Reflect.setField(dynamicObject, "EventNode", "Activity");
        Reflect.setField(dynamicObject, "EventFrom", "UIActivity");
        Reflect.setField(dynamicObject, "EventThingsName", "Hide");
        Reflect.setField(dynamicObject, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "on_HxActivityoExplainShowClose", dynamicObject);
    }
}
