/// <summary>
/// Fills and lays out one row of an activity list from a dynamic record, then turns clicks on the
/// row into activity actions. initActivityList must run before any click is handled. It stores the
/// record in Viewer.ActivityInfo and the scroll component in slip_js, and for Status 0 it may set
/// isReward through getButtonText; on_release reads all three. A click on the hero head opens an
/// explanation panel through two notifications. A click on the action button either builds the
/// auto-join control or posts a Join event, and may ask for the common activity panel to be
/// destroyed.
/// </summary>
public class M_Activity_Item : UnityEngine.MonoBehaviour {
    public V_Activity_Item Viewer;
    public NotificationCenter Msger;
    /// <summary>
    /// This is the scroll list handed in by initActivityList. While it reports back_is_sliping,
    /// on_release returns before doing anything.
    /// </summary>
    private Slip slip_js;
    /// <summary>
    /// Only getButtonText sets this, and only for Type 1. When it is true, a non-auto Join click
    /// does not post the destroy request for C_ActivityCommon.
    /// </summary>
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
    /// ItemInfo must carry Head (with X and Y), RewardIntro, Time, Name and Status, plus Type and
    /// Auto when Status is 0. It is coerced to DynamicObject and kept on the Viewer so on_release
    /// can later read Id, Auto and Tip from it. pos becomes the row's local position.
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
        if (!(activityInfo is haxe.lang.DynamicObject)) {
            activityInfo = Boo.Lang.Runtime.RuntimeServices.Coerce(activityInfo, typeof(haxe.lang.DynamicObject));
        }
        Viewer.ActivityInfo = (haxe.lang.DynamicObject)activityInfo;
        Viewer.transform.localPosition = pos;
        The_2D_Tile_Sprite_MeshUV headSprite = (The_2D_Tile_Sprite_MeshUV)Viewer.Activity_HeroHead.GetComponent("The_2D_Tile_Sprite_MeshUV");
        // The head sprite takes X and Y from the record's Head object, and set_mesh_uv is called
        // once both are in place.
        headSprite.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(ItemInfo, "Head"), "X"));
        headSprite.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(ItemInfo, "Head"), "Y"));
        headSprite.set_mesh_uv();
        UnityEngine.TextMesh rewardIntroText = (UnityEngine.TextMesh)activity_huodong_fate_text.GetComponent(typeof(UnityEngine.TextMesh));
        // Adding string.Empty through the Boo runtime turns whatever value the record holds into
        // display text.
        rewardIntroText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(ItemInfo, "RewardIntro"), string.Empty);
        UnityEngine.TextMesh timeText = (UnityEngine.TextMesh)activity_huodong_money_text.GetComponent(typeof(UnityEngine.TextMesh));
        timeText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Reflect.field(ItemInfo, "Time"), string.Empty);
        ColorTextMain nameLabel = (ColorTextMain)activity_huodong_label.GetComponent("ColorTextMain");
        nameLabel.change_text(Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.058><c:f9b055>", Reflect.field(ItemInfo, "Name")));
        ColorTextMain buttonLabel = (ColorTextMain)activity_Text_ButtonTf.GetComponent("ColorTextMain");
        UnityEngine.TextMesh itemText = (UnityEngine.TextMesh)activity_Item_Text.GetComponent(typeof(UnityEngine.TextMesh));
        // Status picks the layout, and 1, 0, -1 and any other value each place the action button,
        // its caption, the item text, the item button and the done marker differently. For
        // example, Status 1 moves Activity_Button to x = 40, hides the caption, clears the item
        // text and sends the item button to y = -1000. It is also the only branch that gives the
        // done marker a y other than -1000.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(ItemInfo, "Status"), (object)(1))) {
            UnityEngine.Vector3 buttonPos = Viewer.Activity_Button.transform.localPosition;
            buttonPos.x = 40;
            Viewer.Activity_Button.transform.localPosition = buttonPos;
            activity_Text_ButtonTf.active = false;
            itemText.text = string.Empty;
            UnityEngine.Vector3 itemButtonPos = activity_Item_Button.transform.localPosition;
            itemButtonPos.y = -1000;
            activity_Item_Button.transform.localPosition = itemButtonPos;
            UnityEngine.Vector3 donePos = activity_done.transform.localPosition;
            donePos.y = 0.2453127f;
            activity_done.transform.localPosition = donePos;
        }
        else {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(ItemInfo, "Status"), (object)(0))) {
                UnityEngine.Vector3 buttonPos = Viewer.Activity_Button.transform.localPosition;
                // Status 0 is the only branch that puts Activity_Button at an x other than 40 and
                // writes a caption.
                buttonPos.x = 4.472519f;
                Viewer.Activity_Button.transform.localPosition = buttonPos;
                // getButtonText runs before the Auto check. A Type 1 record therefore sets
                // isReward even when the caption is replaced just below.
                buttonLabel.change_text(Boo.Lang.Runtime.RuntimeServices.op_Addition("<s:0.058><c:ffffff>", getButtonText(Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(ItemInfo, "Type")))));
                if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(ItemInfo, "Auto"))) {
                    // For Auto rows the caption is reset to the bare prefix, and the item text
                    // gets a fixed message instead. Both the done marker and the item button go to
                    // y = -1000.
                    buttonLabel.change_text("<s:0.058><c:ffffff>");
                    itemText.text = "已自动参加";
                    UnityEngine.Vector3 donePos = activity_done.transform.localPosition;
                    donePos.y = -1000;
                    activity_done.transform.localPosition = donePos;
                    UnityEngine.Vector3 itemButtonPos = activity_Item_Button.transform.localPosition;
                    itemButtonPos.y = -1000;
                    activity_Item_Button.transform.localPosition = itemButtonPos;
                }
                else {
                    // Without Auto, the item text keeps its content but is moved to x = -1000, and
                    // the done marker and item button also go to y = -1000.
                    UnityEngine.Vector3 itemTextPos = activity_Item_Text.transform.localPosition;
                    itemTextPos.x = -1000;
                    activity_Item_Text.transform.localPosition = itemTextPos;
                    UnityEngine.Vector3 donePos = activity_done.transform.localPosition;
                    donePos.y = -1000;
                    activity_done.transform.localPosition = donePos;
                    UnityEngine.Vector3 itemButtonPos = activity_Item_Button.transform.localPosition;
                    itemButtonPos.y = -1000;
                    activity_Item_Button.transform.localPosition = itemButtonPos;
                }
            }
            else {
                // Status -1 is the only branch that gives the item button a y other than -1000.
                // The item text is cleared and moved to a fixed y.
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(ItemInfo, "Status"), (object)(-1))) {
                    UnityEngine.Vector3 buttonPos = Viewer.Activity_Button.transform.localPosition;
                    buttonPos.x = 40;
                    Viewer.Activity_Button.transform.localPosition = buttonPos;
                    activity_Text_ButtonTf.active = false;
                    UnityEngine.Vector3 itemTextPos = activity_Item_Text.transform.localPosition;
                    itemTextPos.y = 0.571955f;
                    activity_Item_Text.transform.localPosition = itemTextPos;
                    itemText = (UnityEngine.TextMesh)activity_Item_Text.GetComponent(typeof(UnityEngine.TextMesh));
                    itemText.text = string.Empty;
                    UnityEngine.Vector3 itemButtonPos = activity_Item_Button.transform.localPosition;
                    itemButtonPos.y = 0.3009052f;
                    activity_Item_Button.transform.localPosition = itemButtonPos;
                    UnityEngine.Vector3 donePos = activity_done.transform.localPosition;
                    donePos.y = -1000;
                    activity_done.transform.localPosition = donePos;
                }
                else {
                    // Any other Status leaves the caption object active, with whatever text it
                    // already had.
                    UnityEngine.Vector3 buttonPos = Viewer.Activity_Button.transform.localPosition;
                    buttonPos.x = 40;
                    Viewer.Activity_Button.transform.localPosition = buttonPos;
                    UnityEngine.Vector3 donePos = activity_done.transform.localPosition;
                    donePos.y = -1000;
                    activity_done.transform.localPosition = donePos;
                    UnityEngine.Vector3 itemButtonPos = activity_Item_Button.transform.localPosition;
                    itemButtonPos.y = -1000;
                    activity_Item_Button.transform.localPosition = itemButtonPos;
                }
            }
        }
    }
    /// <summary>
    /// The row's two buttons share this handler and are told apart by GameObject name. A click on
    /// any other object does nothing.
    /// </summary>
    private void on_release(Notification e) {
        if (slip_js != null && slip_js.back_is_sliping()) {
            return;
        }
        // A C_AutoJoinActivity is created on every click, but it is only built in the Auto branch
        // below.
        C_AutoJoinActivity c_AutoJoinActivity = new C_AutoJoinActivity();
        haxe.lang.DynamicObject clickEvent = new haxe.lang.DynamicObject();
        Reflect.setField(clickEvent, "EventType", "click");
        Reflect.setField(clickEvent, "EventNode", "Activity");
        Reflect.setField(clickEvent, "EventFrom", "UIActivity");
        bool flag = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(Viewer.ActivityInfo, "Auto"));
        if ((e.data as UnityEngine.GameObject).name == "Activity_HeroHead") {
            // A Tip equal to a single space makes the head click do nothing.
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(Viewer.ActivityInfo, "Tip"), " ")) {
                return;
            }
            // The explain control is built before either notification is posted.
            // M_ActivityoExplain subscribes to on_showActivity in Awake, where it takes the Tip
            // from EventParam, and to on_HxActivityoExplainShowClose in Start. ClickLayer stays 2
            // until that panel's background click sets it back to 1.
            ClickLayer.NowClickLayer = 2;
            C_ActivityoExplain c_ActivityoExplain = new C_ActivityoExplain();
            c_ActivityoExplain.Build(null);
            Reflect.setField(clickEvent, "EventThingsName", "Explain");
            Reflect.setField(clickEvent, "EventParam", Viewer.ActivityInfo);
            NotificationCenter.DefaultCenter().PostNotification(this, "on_showActivity", clickEvent);
            haxe.lang.DynamicObject showEvent = new haxe.lang.DynamicObject();
            Reflect.setField(showEvent, "EventType", "click");
            Reflect.setField(showEvent, "EventNode", "Activity");
            Reflect.setField(showEvent, "EventFrom", "UIActivity");
            Reflect.setField(showEvent, "EventThingsName", "Show");
            Reflect.setField(showEvent, "EventParam", null);
            NotificationCenter.DefaultCenter().PostNotification(this, "on_HxActivityoExplainShowClose", showEvent);
            return;
        }
        // Auto rows pass the activity Id, coerced to string, to the auto-join control's model.
        // Other rows post a Join event carrying the Id to 'main_on_event'.
        if ((e.data as UnityEngine.GameObject).name == "Activity_Button") {
            if (flag) {
                c_AutoJoinActivity.Build(null);
                ClickLayer.NowClickLayer = 2;
                object value = Reflect.field(Viewer.ActivityInfo, "Id");
                c_AutoJoinActivity._model.get_huodong_id((string)Boo.Lang.Runtime.RuntimeServices.Coerce(value, typeof(string)));
            }
            else {
                Reflect.setField(clickEvent, "EventThingsName", "Join");
                Reflect.setField(clickEvent, "EventParam", Reflect.field(Viewer.ActivityInfo, "Id"));
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", clickEvent);
                // This is the same destroy request that M_ActivityCommon posts from its close
                // button.
                if (!(isReward)) NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_ActivityCommon");
            }
        }
    }
    /// <summary>
    /// Maps the record's Type to a caption. Ids 0, 1 and 2 have text, and any other id returns
    /// null. Case 1 also sets isReward.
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
