/// <summary>
/// One event row. It fills its visuals from a dynamic record and routes clicks on the icon and
/// action button.
/// </summary>
public class M_Activity_Item : UnityEngine.MonoBehaviour {
    public V_Activity_Item Viewer;
    public NotificationCenter Msger;
    private Slip slip_js;
    private bool isReward;
    public M_Activity_Item() {
    }
    void Start() {
        init();
    }
    private void init() {
        Viewer.Activity_Button.AddObserver(this, "on_release");
        Viewer.Activity_HeroHead.AddObserver(this, "on_release");
    }
    /// <summary>
    /// Lays out the row for the record's Status. Status 1 parks the action button off to the side
    /// and shows the done mark. Status 0 shows a join or claim label. Status -1 shows the alternate
    /// button. Any other status hides everything. Hiding is done by moving elements to x 40 or to
    /// y/x -1000, not by deactivating them.
    /// </summary>
    public virtual void initActivityList(Slip slip_, int activityNum, object ItemInfo, UnityEngine.Vector3 pos) {
        slip_js = slip_;
        UnityEngine.GameObject activity_Text_ButtonTf = Viewer.Activity_Text_ButtonTf;
        UnityEngine.GameObject activity_huodong_fate_text = Viewer.Activity_huodong_fate_text;
        UnityEngine.GameObject activity_huodong_money_text = Viewer.Activity_huodong_money_text;
        UnityEngine.GameObject activity_huodong_label = Viewer.Activity_huodong_label;
        UnityEngine.GameObject activity_Item_Text = Viewer.Activity_Item_Text;
        UnityEngine.GameObject activity_done = Viewer.Activity_done;
        UnityEngine.GameObject activity_Item_Button = Viewer.Activity_Item_Button;
        object activityInfo = ItemInfo;
        // A record that is not already a DynamicObject is coerced to one before being stored on
        // the viewer, because the click handlers later read Auto, Tip and Id from it.
        if (!(activityInfo is haxe.lang.DynamicObject)) {
            activityInfo = Boo.Lang.Runtime.RuntimeServices.Coerce(activityInfo, typeof(haxe.lang.DynamicObject));
        }
        Viewer.ActivityInfo = (haxe.lang.DynamicObject)activityInfo;
        ((UnityEngine.Component)Viewer).transform.localPosition = pos;
        The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV2 = (The_2D_Tile_Sprite_MeshUV)((UnityEngine.Component)Viewer.Activity_HeroHead).GetComponent("The_2D_Tile_Sprite_MeshUV");
        // Head.X and Head.Y pick the icon cell on the sprite sheet, so both must unbox to float.
        the_2D_Tile_Sprite_MeshUV2.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(ItemInfo, "Head"), "X"));
        the_2D_Tile_Sprite_MeshUV2.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(ItemInfo, "Head"), "Y"));
        the_2D_Tile_Sprite_MeshUV2.set_mesh_uv();
        UnityEngine.TextMesh textMesh = (UnityEngine.TextMesh)activity_huodong_fate_text.GetComponent(typeof(UnityEngine.TextMesh));
        // Appending an empty string turns non-string values into text for the TextMesh.
        textMesh.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(ItemInfo, "RewardIntro"), string.Empty);
        UnityEngine.TextMesh textMesh2 = (UnityEngine.TextMesh)activity_huodong_money_text.GetComponent(typeof(UnityEngine.TextMesh));
        textMesh2.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(ItemInfo, "Time"), string.Empty);
        ColorTextMain colorTextMain = (ColorTextMain)activity_huodong_label.GetComponent("ColorTextMain");
        colorTextMain.change_text(Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.058><c:f9b055>", Reflect.field(ItemInfo, "Name")));
        ColorTextMain colorTextMain2 = (ColorTextMain)activity_Text_ButtonTf.GetComponent("ColorTextMain");
        UnityEngine.TextMesh textMesh3 = (UnityEngine.TextMesh)activity_Item_Text.GetComponent(typeof(UnityEngine.TextMesh));
        // Status is compared as a boxed int. A status that arrives as a string or a long matches
        // none of the branches and falls into the hide-everything case.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(ItemInfo, "Status"), (object)(1))) {
            UnityEngine.Vector3 localPosition = ((UnityEngine.Component)Viewer.Activity_Button).transform.localPosition;
            localPosition.x = 40;
            ((UnityEngine.Component)Viewer.Activity_Button).transform.localPosition = localPosition;
            activity_Text_ButtonTf.active = false;
            textMesh3.text = string.Empty;
            UnityEngine.Vector3 localPosition2 = activity_Item_Button.transform.localPosition;
            localPosition2.y = -1000;
            activity_Item_Button.transform.localPosition = localPosition2;
            UnityEngine.Vector3 localPosition3 = activity_done.transform.localPosition;
            localPosition3.y = 0.2453127f;
            activity_done.transform.localPosition = localPosition3;
        }
        else {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(ItemInfo, "Status"), (object)(0))) {
                UnityEngine.Vector3 localPosition4 = ((UnityEngine.Component)Viewer.Activity_Button).transform.localPosition;
                localPosition4.x = 4.472519f;
                ((UnityEngine.Component)Viewer.Activity_Button).transform.localPosition = localPosition4;
                // getButtonText runs before the Auto check and has the side effect of setting
                // isReward for type 1. That flag stays set even when the auto-join branch then
                // blanks the label.
                colorTextMain2.change_text(Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.058><c:ffffff>", getButtonText(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(ItemInfo, "Type")))));
                // Auto-joined rows show the "already auto-joined" text instead of a button label.
                // Rows that are not auto-joined push the text off screen.
                if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(ItemInfo, "Auto"))) {
                    colorTextMain2.change_text("<s:0.058><c:ffffff>");
                    textMesh3.text = "已自动参加";
                    UnityEngine.Vector3 localPosition5 = activity_done.transform.localPosition;
                    localPosition5.y = -1000;
                    activity_done.transform.localPosition = localPosition5;
                    UnityEngine.Vector3 localPosition6 = activity_Item_Button.transform.localPosition;
                    localPosition6.y = -1000;
                    activity_Item_Button.transform.localPosition = localPosition6;
                }
                else {
                    UnityEngine.Vector3 localPosition7 = activity_Item_Text.transform.localPosition;
                    localPosition7.x = -1000;
                    activity_Item_Text.transform.localPosition = localPosition7;
                    UnityEngine.Vector3 localPosition8 = activity_done.transform.localPosition;
                    localPosition8.y = -1000;
                    activity_done.transform.localPosition = localPosition8;
                    UnityEngine.Vector3 localPosition9 = activity_Item_Button.transform.localPosition;
                    localPosition9.y = -1000;
                    activity_Item_Button.transform.localPosition = localPosition9;
                }
            }
            else {
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(ItemInfo, "Status"), (object)(-1))) {
                    UnityEngine.Vector3 localPosition10 = ((UnityEngine.Component)Viewer.Activity_Button).transform.localPosition;
                    localPosition10.x = 40;
                    ((UnityEngine.Component)Viewer.Activity_Button).transform.localPosition = localPosition10;
                    activity_Text_ButtonTf.active = false;
                    UnityEngine.Vector3 localPosition11 = activity_Item_Text.transform.localPosition;
                    localPosition11.y = 0.571955f;
                    activity_Item_Text.transform.localPosition = localPosition11;
                    textMesh3 = (UnityEngine.TextMesh)activity_Item_Text.GetComponent(typeof(UnityEngine.TextMesh));
                    textMesh3.text = string.Empty;
                    UnityEngine.Vector3 localPosition12 = activity_Item_Button.transform.localPosition;
                    localPosition12.y = 0.3009052f;
                    activity_Item_Button.transform.localPosition = localPosition12;
                    UnityEngine.Vector3 localPosition13 = activity_done.transform.localPosition;
                    localPosition13.y = -1000;
                    activity_done.transform.localPosition = localPosition13;
                }
                else {
                    UnityEngine.Vector3 localPosition14 = ((UnityEngine.Component)Viewer.Activity_Button).transform.localPosition;
                    localPosition14.x = 40;
                    ((UnityEngine.Component)Viewer.Activity_Button).transform.localPosition = localPosition14;
                    UnityEngine.Vector3 localPosition15 = activity_done.transform.localPosition;
                    localPosition15.y = -1000;
                    activity_done.transform.localPosition = localPosition15;
                    UnityEngine.Vector3 localPosition16 = activity_Item_Button.transform.localPosition;
                    localPosition16.y = -1000;
                    activity_Item_Button.transform.localPosition = localPosition16;
                }
            }
        }
    }
    /// <summary>
    /// Clicks are ignored while the parent list is still sliding, so a drag is not read as a tap.
    /// </summary>
    private void on_release(Notification e) {
        if (slip_js != null && slip_js.back_is_sliping()) {
            return;
        }
        C_AutoJoinActivity c_AutoJoinActivity = new C_AutoJoinActivity();
        haxe.lang.DynamicObject dynamicObject = new haxe.lang.DynamicObject();
        Reflect.setField(dynamicObject, "EventType", "click");
        Reflect.setField(dynamicObject, "EventNode", "Activity");
        Reflect.setField(dynamicObject, "EventFrom", "UIActivity");
        bool flag = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(Viewer.ActivityInfo, "Auto"));
        // The clicked object is identified by its GameObject name, so renaming either child in the
        // scene would break this routing.
        if (((UnityEngine.GameObject)(e.data as UnityEngine.GameObject)).name == "Activity_HeroHead") {
            // A tip that is a single space means the row has no tip, so no popup opens.
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(Viewer.ActivityInfo, "Tip"), " ")) {
                return;
            }
            // The popup runs on click layer 2. It is built first so that its Awake observer is
            // registered before on_showActivity is posted, and the popup then fills its text and
            // plays the show animation.
            ClickLayer.NowClickLayer = 2;
            C_ActivityoExplain c_ActivityoExplain = new C_ActivityoExplain();
            c_ActivityoExplain.Build(null);
            Reflect.setField(dynamicObject, "EventThingsName", "Explain");
            Reflect.setField(dynamicObject, "EventParam", Viewer.ActivityInfo);
            NotificationCenter.DefaultCenter().PostNotification(this, "on_showActivity", dynamicObject);
            haxe.lang.DynamicObject dynamicObject2 = new haxe.lang.DynamicObject();
            Reflect.setField(dynamicObject2, "EventType", "click");
            Reflect.setField(dynamicObject2, "EventNode", "Activity");
            Reflect.setField(dynamicObject2, "EventFrom", "UIActivity");
            Reflect.setField(dynamicObject2, "EventThingsName", "Show");
            Reflect.setField(dynamicObject2, "EventParam", null);
            NotificationCenter.DefaultCenter().PostNotification(this, "on_HxActivityoExplainShowClose", dynamicObject2);
            return;
        }
        if (((UnityEngine.GameObject)(e.data as UnityEngine.GameObject)).name == "Activity_Button") {
            // Auto rows open the auto-join controller with this event's Id. Id is coerced to a
            // string.
            if (flag) {
                c_AutoJoinActivity.Build(null);
                ClickLayer.NowClickLayer = 2;
                object value = Reflect.field(Viewer.ActivityInfo, "Id");
                c_AutoJoinActivity._model.get_huodong_id((string)Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(string)));
            }
            else {
                Reflect.setField(dynamicObject, "EventThingsName", "Join");
                Reflect.setField(dynamicObject, "EventParam", Reflect.field(Viewer.ActivityInfo, "Id"));
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
                // The hub stays open after a claim (isReward), but closes after any other join.
                if (!(isReward)) NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_ActivityCommon");
            }
        }
    }
    /// <summary>
    /// Maps event type to button label: 0 challenge, 1 claim, 2 join. Any other type gives null, so
    /// the label is only the formatting prefix.
    /// </summary>
    private string getButtonText(int _id) {
        string text = null;
        switch(_id) {
            case 0:
                text = "挑战";
                break;
            case 1:
                text = "领取";
                isReward = true;
                break;
            case 2:
                text = "参加";
                break;
            default:
                break;
        }
        return text;
    }
}
