/*
 * Runs a reward-draw panel in which a marker tag steps around eight reward slots and a green ball
 * steps around twenty points, both landing on a result sent from elsewhere. on_HxVipTable_init
 * receives panel commands through a notification and either fills the reward slots, count text and
 * log text, or shows, hides and destroys the panel. A RunResult command stores the winning index
 * and name and arms FixedUpdate. FixedUpdate advances tag and ball, first on a timed fast schedule
 * and then more slowly, until each reaches its target. When the tag lands, animation_over
 * announces the reward, plays an effect, posts an End event and clears the loading flag set when
 * the run began.
 */
using System;
using System.Collections;
using haxe.lang;
using Boo.Lang.Runtime;

[Serializable]
public class VipTable_Accept : UnityEngine.MonoBehaviour 
{
    /// <summary>
    /// Slot markers the tag visits; indices 0–7 are used, since set_tag_turn steps modulo 8.
    /// </summary>
    public UnityEngine.Transform[] EndTag_T;
    /// <summary>
    /// Reward slot objects filled by Set_Item_Data; it needs at least as many entries as the Items
    /// list.
    /// </summary>
    public UnityEngine.Transform[] RewardPic_T;
    /// <summary>
    /// Points the ball visits; indices 0–19 are used, since set_ball_turn steps modulo 20.
    /// </summary>
    public UnityEngine.Transform[] GreenPoint_T;
    public UnityEngine.Transform FreeTurnTime;
    public UnityEngine.Transform Log_T;
    public UnityEngine.Transform EndSigleTag_T;
    public UnityEngine.Transform GreenBall_T;
    public UnityEngine.Transform Slip_T;
    public UnityEngine.Transform Vip_T;
    public UnityEngine.Transform shield_15;
    public UnityEngine.Transform Turn_Over_Effect;
    /// <summary>
    /// True during the fast phase of a run, from start_play_animation until the 80th tick in
    /// FixedUpdate.
    /// </summary>
    private bool select_start;
    /// <summary>
    /// Set at the end of the fast phase; each flag stays true until its part stops on the result.
    /// </summary>
    private bool isTagTurnLast;
    private bool isBallTurnLast;
    private string GetRewardName;
    /// <summary>
    /// Winning index from RunResult; it is used directly as the tag slot and, through
    /// get_ball_index, to pick the ball point.
    /// </summary>
    private int trunLastNum;
    /// <summary>
    /// Tick counter for the fast phase and then for the slow tag phase; time_s1 counts the slow
    /// ball phase.
    /// </summary>
    private int time_s;
    private int turnBallNum;
    private int turnTagNum;
    private int time_s1;
    
    public VipTable_Accept()
	{
	}
    
    public virtual void Awake() 
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxVipTable_init");
        NotificationCenter.DefaultCenter().AddObserver(this, "VipTable_Start_Turn");
        NotificationCenter.DefaultCenter().AddObserver(this, "DiamondsTable_Set_Shild_Position");
    }
    
    private void DiamondsTable_Set_Shild_Position(Notification e) 
    {
        shield_15.position = new UnityEngine.Vector3(4.982405f, 2.684736f, 48);
    }
    
    /// <summary>
    /// Dispatches on data.EventThingsName; names other than Show, Init, RunResult, VIP and Hide are
    /// ignored.
    /// </summary>
    private void on_HxVipTable_init(Notification e) 
    {
        VipTable_Accept _gthis = this;
        object name = ((object)(Reflect.field(e.data, "EventThingsName")));
        if (RuntimeServices.EqualityOperator(name, "Show")) {
            // Show raises the click layer to 3 and brings the panel to its local origin.
            ClickLayer.NowClickLayer = 3;
            ((UnityEngine.Component)this).transform.localPosition = new UnityEngine.Vector3(0, 0, 0);
            return;
        }
        if (RuntimeServices.EqualityOperator(name, "Init")) {
            // Init first puts the tag and ball at local x = 100 before filling the panel.
            int tagX = 100;
            UnityEngine.Vector3 tagPosition = EndSigleTag_T.localPosition;
            float tagXValue;
            tagPosition.x = tagXValue = tagX;
            UnityEngine.Vector3 tagPositionSet;
            EndSigleTag_T.localPosition = tagPositionSet = tagPosition;
            int ballX = 100;
            UnityEngine.Vector3 ballPosition = GreenBall_T.localPosition;
            float ballXValue;
            ballPosition.x = ballXValue = ballX;
            UnityEngine.Vector3 ballPositionSet;
            GreenBall_T.localPosition = ballPositionSet = ballPosition;
            object item_data = ((object)(Reflect.field(e.data, "EventParam")));
            UnityEngine.TextMesh con = (UnityEngine.TextMesh)(((UnityEngine.Component)FreeTurnTime).GetComponent(typeof(UnityEngine.TextMesh)));
            // The count text is the fixed label followed by EventParam.Count.
            con.text = ((string)(RuntimeServices.op_Addition("免费次数：", ((object)(Reflect.field(item_data, "Count"))))));
            object Items = ((object)(Reflect.field(item_data, "Items")));
            _gthis.set_reward_list_data(Items);
            VipTable_Accept logOwner = this;
            UnityEngine.Transform logTransform = Log_T;
            object logs = ((object)(Reflect.field(item_data, "Logs")));
            if (!(logs is string)) {
                logs = RuntimeServices.Coerce(logs, typeof(string));
            }
            // Logs is shown as coloured text, and with isSetSlip true the Slip on Slip_T is reset
            // to fit it.
            logOwner.set_color_contents(logTransform, ((string)(logs)), true);
            // Opening the screen mask is posted through a coroutine rather than a direct
            // PostNotification.
            StartCoroutine_Auto(NotificationCenter.DefaultCenter().AsynPostNotification(this, "mask_screen_set_all_shield_open", "VipTable_Content_text_Show_Area"));
        } else if (RuntimeServices.EqualityOperator(name, "RunResult")) {
            _gthis.start_play_animation(((object)(Reflect.field(e.data, "EventParam"))));
        } else if (RuntimeServices.EqualityOperator(name, "VIP")) {
            // VIP sets the click layer to 2 and moves Vip_T to local (0, 0, 8).
            ClickLayer.NowClickLayer = 2;
            Vip_T.localPosition = new UnityEngine.Vector3(0, 0, 8);
        } else if (RuntimeServices.EqualityOperator(name, "Hide")) {
            ((UnityEngine.Component)this).transform.localPosition = new UnityEngine.Vector3(1000, 1000, 10000);
            // Hide resets the click layer to 0 and then destroys this panel's GameObject.
            ClickLayer.NowClickLayer = 0;
            UnityEngine.Object.Destroy(((UnityEngine.Component)((UnityEngine.Component)this).transform).gameObject);
        }
    }
    
    private void start_play_animation(object endData) 
    {
        // Set here and cleared only at the end of animation_over, so it stays true for the whole
        // run.
        GuiButtonWithEvent.IsLoading = true;
        trunLastNum = RuntimeServices.UnboxInt32(((object)(Reflect.field(endData, "Index"))));
        VipTable_Accept _gthis = this;
        object Name = ((object)(Reflect.field(endData, "Name")));
        if (!(Name is string)) {
            Name = RuntimeServices.Coerce(Name, typeof(string));
        }
        _gthis.GetRewardName = ((string)(Name));
        // Arms the fast phase in FixedUpdate; the counters restart so each run follows the same
        // tick schedule.
        select_start = true;
        time_s = 0;
        time_s1 = 0;
        turnBallNum = 0;
        turnTagNum = 0;
    }
    
    /// <summary>
    /// Maps a tag slot to its matching ball point: 0→1, 1→3, 2→6, 3→8, 4→11, 5→13, 6→16, 7→19; any
    /// other value gives 0.
    /// </summary>
    private int get_ball_index(int num) 
    {
        int result = default(int);
        int index = num;
        do {
            if (index == 0) {
                result = 1;
                break;
            }
            if (index == 1) {
                result = 3;
                break;
            }
            if (index == 2) {
                result = 6;
                break;
            }
            if (index == 3) {
                result = 8;
                break;
            }
            if (index == 4) {
                result = 11;
                break;
            }
            if (index == 5) {
                result = 13;
                break;
            }
            if (index == 6) {
                result = 16;
                break;
            }
            if (index == 7) {
                result = 19;
                break;
            }
        } while(false);
        return result;
    }
    
    private void set_ball_turn() 
    {
        VipTable_Accept _gthis = this;
        // Advances one point; the if-chain leaves initLen = turnBallNum mod 20, e.g. 23 gives turn
        // 1 and point 3, while 40 equals 20*2, so initLen keeps its default 0.
        turnBallNum++;
        int turn = (int)(turnBallNum / 20);
        int initLen = default(int);
        if (turnBallNum > 20 * turn) {
            if (turn > 0) {
                initLen = turnBallNum - 20 * turn;
            } else {
                initLen = turnBallNum;
            }
        }
        _gthis.setBallFinalPosition(initLen);
        // In the slow phase the ball stops once it reaches the point matching the result; clearing
        // isBallTurnLast ends further ball steps.
        if (isBallTurnLast && initLen == _gthis.get_ball_index(trunLastNum)) {
            _gthis.setBallFinalPosition(initLen);
            isBallTurnLast = false;
        }
    }
    
    private void set_tag_turn() 
    {
        VipTable_Accept _gthis = this;
        // Same stepping as set_ball_turn over eight slots: initLen = turnTagNum mod 8, e.g. 11
        // gives 3 and 16 gives 0.
        turnTagNum++;
        int turn = (int)(turnTagNum / 8);
        int initLen = default(int);
        if (turnTagNum > 8 * turn) {
            if (turn > 0) {
                initLen = turnTagNum - 8 * turn;
            } else {
                initLen = turnTagNum;
            }
        }
        _gthis.setTagFinalPosition(initLen);
        // The tag stops only when the slot equals trunLastNum itself, so only an Index of 0–7 can
        // match; a match starts the finishing coroutine.
        if (isTagTurnLast && initLen == trunLastNum) {
            _gthis.setTagFinalPosition(trunLastNum);
            StartCoroutine_Auto(_gthis.animation_over());
        }
    }
    
    private IEnumerator animation_over() 
    {
        // Cleared before the first yield, which runs as soon as the coroutine starts, so the next
        // FixedUpdate no longer steps the tag and the coroutine is not started twice.
        isTagTurnLast = false;
        // Announces the reward name stored by start_play_animation.
        NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", ((string)(RuntimeServices.op_Addition("<s:0.048><c:ffff00>恭喜你获得", GetRewardName))));
        yield return new UnityEngine.WaitForSeconds(2.5f);
        // After 2.5 s an effect is built from Turn_Over_Effect under this panel's transform, with
        // a timer of 2.
        C_ShowEffect _showEffectControl = new C_ShowEffect();
        _showEffectControl.Build(null, Turn_Over_Effect, ((UnityEngine.Component)this).transform);
        _showEffectControl.TimerDown(2);
        // Tells the main event handler that the VipTable run has ended; EventParam is the literal
        // text "null", not a null reference.
        DynamicObject ev = new DynamicObject();
        Reflect.setField(ev, "EventNode", "VipTable");
        Reflect.setField(ev, "EventFrom", "UIVipTable");
        Reflect.setField(ev, "EventThingsName", "End");
        Reflect.setField(ev, "EventParam", "null");
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", ev);
        yield return new UnityEngine.WaitForSeconds(0.5f);
        // GuiButtonWithEvent.IsLoading is released 0.5 s after the End event.
        GuiButtonWithEvent.IsLoading = false;
    }
    
    private void setBallFinalPosition(int num) 
    {
        // Copies the world position of point num, which set_ball_turn keeps within 0–19.
        UnityEngine.Transform obj = (object)(((UnityEngine.Transform)GreenPoint_T[num])) as UnityEngine.Transform;
        GreenBall_T.position = obj.position;
    }
    
    private void setTagFinalPosition(int num) 
    {
        UnityEngine.Transform obj = (object)(((UnityEngine.Transform)EndTag_T[num])) as UnityEngine.Transform;
        // The tag takes both the position and the rotation of the slot marker.
        EndSigleTag_T.position = obj.position;
        EndSigleTag_T.rotation = obj.rotation;
    }
    
    /// <summary>
    /// Coerces Items to an Array and fills slot i from item i, in list order.
    /// </summary>
    private void set_reward_list_data(object e) 
    {
        object list = e;
        if (!(e is Array)) {
            list = RuntimeServices.Coerce(list, typeof(Array));
        }
        double total_pages = (double)(HxArray.getLength(((Array)(list))));
        for (int i = 0; i < total_pages; i++) {
            VipTable_Accept _gthis = this;
            int index = i;
            object items = e;
            if (!(e is Array)) {
                items = RuntimeServices.Coerce(items, typeof(Array));
            }
            object item = HxArray.getChildByIndex(((Array)(items)), i);
            if (!(item is DynamicObject)) {
                item = RuntimeServices.Coerce(item, typeof(DynamicObject));
            }
            _gthis.Set_Item_Data(index, ((DynamicObject)(item)));
        }
    }
    
    private void Set_Item_Data(int num, DynamicObject item_data) 
    {
        VipTable_Accept _gthis = this;
        // The slot object is chosen by list position num; the item's own Index only goes to the
        // click handler.
        UnityEngine.Transform obj = (UnityEngine.Transform)(((UnityEngine.Transform)RewardPic_T[num]));
        object pos = ((object)(Reflect.field(item_data, "Map")));
        // Map X and Y pick the tile shown on this slot through pic_position_set.
        int pic_index_x = RuntimeServices.UnboxInt32(((object)(Reflect.field(pos, "X"))));
        int pic_index_y = RuntimeServices.UnboxInt32(((object)(Reflect.field(pos, "Y"))));
        _gthis.pic_position_set(obj, pic_index_x, pic_index_y);
        VipTable_Click_Event con = (VipTable_Click_Event)(((UnityEngine.Component)obj).GetComponent("VipTable_Click_Event"));
        VipTable_Click_Event clickEvent = con;
        object sampleId = ((object)(Reflect.field(item_data, "SampleId")));
        if (!(sampleId is string)) {
            sampleId = RuntimeServices.Coerce(sampleId, typeof(string));
        }
        clickEvent.set_id(((string)(sampleId)));
        con.set_Index(RuntimeServices.UnboxInt32(((object)(Reflect.field(item_data, "Index")))));
        // Child names are numbered from 1, so item 0 uses VipTable_Turn_Reward_Text1 and
        // TaskRewardPage_reward_num1.
        UnityEngine.Transform text_t = obj.FindChild(((string)(RuntimeServices.op_Addition("VipTable_Turn_Reward_Text", num + 1))));
        VipTable_Accept textOwner = this;
        UnityEngine.Transform textTransform = text_t;
        object itemName = ((object)(Reflect.field(item_data, "Name")));
        if (!(itemName is string)) {
            itemName = RuntimeServices.Coerce(itemName, typeof(string));
        }
        // Reward names pass false, so the log Slip is not reset for each item.
        textOwner.set_color_contents(textTransform, ((string)(itemName)), false);
        UnityEngine.Transform text_num = obj.FindChild(((string)(RuntimeServices.op_Addition("TaskRewardPage_reward_num", num + 1))));
        _gthis.set_gameobject_text_contents(text_num, RuntimeServices.UnboxInt32(((object)(Reflect.field(item_data, "Num")))));
    }
    
    private void set_color_contents(UnityEngine.Transform CorlorText_T, string text_s, bool isSetSlip) 
    {
        ColorTextMain con = (ColorTextMain)(((UnityEngine.Component)CorlorText_T).GetComponent("ColorTextMain"));
        // A null or empty text keeps the previous text; the Slip is still reset when requested,
        // using the current FontTotalHeight.
        if (!(string.IsNullOrEmpty(text_s))) {
            con.change_text(text_s);
        }
        if (isSetSlip) {
            Slip slip_con = (Slip)(((UnityEngine.Component)Slip_T).GetComponent(typeof(Slip)));
            slip_con.reset_page_pos();
            // The end edge is set to the text's total height so the Slip range matches the
            // content.
            slip_con.set_end_edge_pos_dis(new UnityEngine.Vector3(0, con.FontTotalHeight, 0));
        }
    }
    
    private void set_gameobject_text_contents(UnityEngine.Transform text_T, int text_s) 
    {
        UnityEngine.TextMesh text1 = null;
        text1 = (UnityEngine.TextMesh)(((UnityEngine.Component)text_T).GetComponent(typeof(UnityEngine.TextMesh)));
        float shownY;
        // A positive count is shown at local y = 0.7764203 with its number; zero or a negative
        // count moves the text to y = -1000 and leaves its old text unchanged.
        if (text_s > 0) {
            shownY = 0.7764203f;
            UnityEngine.Vector3 shownPosition = text_T.localPosition;
            float shownYValue;
            shownPosition.y = shownYValue = shownY;
            UnityEngine.Vector3 shownPositionSet;
            text_T.localPosition = shownPositionSet = shownPosition;
            text1.text = ((string)(RuntimeServices.op_Addition((object)text_s, string.Empty)));
        } else {
            int hiddenY = -1000;
            UnityEngine.Vector3 hiddenPosition = text_T.localPosition;
            float hiddenYValue;
            hiddenPosition.y = hiddenYValue = hiddenY;
            UnityEngine.Vector3 hiddenPositionSet;
            text_T.localPosition = hiddenPositionSet = hiddenPosition;
        }
    }
    
    private void pic_position_set(UnityEngine.Transform obj, int x, int y) 
    {
        The_2D_Tile_Sprite_MeshUV picPosition = (The_2D_Tile_Sprite_MeshUV)(((UnityEngine.Component)obj).GetComponent("The_2D_Tile_Sprite_MeshUV"));
        picPosition.SpriteX = x;
        picPosition.SpriteY = y;
        // set_mesh_uv is called after both coordinates are set, so it works from the new pair.
        picPosition.set_mesh_uv();
    }
    
    /// <summary>
    /// Animation clock stepped once per physics tick, active only while Und3WindowId.Get_WIN_id()
    /// returns 77.
    /// </summary>
    public virtual void FixedUpdate() 
    {
        VipTable_Accept _gthis = this;
        if (Und3WindowId.Get_WIN_id() == 77) {
            if (select_start) {
                time_s++;
                // Fast phase: before tick 30 both parts step on every 9th tick (9, 18, 27), then
                // on every tick from 30 to 80, 54 steps in all.
                if ((time_s < 30) && (time_s % 9 == 0)) {
                    _gthis.set_tag_turn();
                    _gthis.set_ball_turn();
                } else if (time_s >= 30) {
                    _gthis.set_tag_turn();
                    _gthis.set_ball_turn();
                }
                if (time_s == 80) {
                    select_start = false;
                    isBallTurnLast = true;
                    isTagTurnLast = true;
                    // time_s is reset here, and the tag block below increments it in the same
                    // tick, so the slow phase starts counting at 1.
                    time_s = 0;
                }
            }
            if (isTagTurnLast) {
                time_s++;
                // Slow tag phase: one step every 12 ticks below 100 (12 to 96), eight steps,
                // enough to pass each of the eight slots once.
                if ((time_s < 100) && (time_s % 12 == 0)) {
                    _gthis.set_tag_turn();
                }
            }
            if (isBallTurnLast) {
                time_s1++;
                // Slow ball phase on its own counter: one step every 7 ticks below 140 (7 to 133),
                // nineteen steps.
                if ((time_s1 < 140) && (time_s1 % 7 == 0)) {
                    _gthis.set_ball_turn();
                }
            }
        }
    }
    
    public virtual void Main() 
    {
    }
}
