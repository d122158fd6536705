/*
 * Drives the captive page: handlers registered on the default center and on Msger read dynamic
 * event objects by field name and update the cages, counters, servant widgets, log rows and a
 * confirm dialog. Clicks return through on_release, which maps a GameObject name to a
 * "main_on_event" click posted by sendEventData. The Init event stores MyServantInfo and count,
 * which later lookups and the press cost read. SureBtnType and SureBtnId carry the dialog's choice
 * from its show handler to the sure button. Log rows are pooled in LogTipsObjArr and reused on
 * each refresh.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class M_BoatSlaver : MonoBehaviour
{
    public V_BoatSlaver Viewer;
    public NotificationCenter Msger;

    /// <summary>
    /// Vertical spacing between log rows; multiplied by the row count, it also sizes the drag area.
    /// </summary>
    private float TipsItem_padding = 0.25f;

    /// <summary>
    /// Next pooled log row to fill; destoryItemList resets it to 0 before each refresh.
    /// </summary>
    private int NowArrayIndex;
    /// <summary>
    /// Pool of log rows. Between refreshes they are parked at DisAppearPoint; only M_Destroy
    /// destroys them.
    /// </summary>
    private ArrayList LogTipsObjArr = new ArrayList();
    /// <summary>
    /// Servant widgets built on Init in the same order as MyServantInfo's entries, so an index from
    /// getMySlaverIndexById addresses them.
    /// </summary>
    private ArrayList MyServantsObjArr = new ArrayList();
    /// <summary>
    /// Far off-screen position used to hide pooled rows.
    /// </summary>
    private Vector3 DisAppearPoint = new Vector3(-100000, -1111, -10000);
    private C_BoatSlaverList servantList_c;

    /// <summary>
    /// "Count" from the last Init; it feeds the press cost.
    /// </summary>
    private int count;
    /// <summary>
    /// Servant array stored by the last KING or CIVY Init; both lookup methods search it.
    /// </summary>
    private object MyServantInfo;
    /// <summary>
    /// Servant id set by set_guibutton_send_id and used when "guibutton" is clicked.
    /// </summary>
    private int GuiSendID;
    /// <summary>
    /// Stored when the dialog opens and sent, with SureBtnId, when the sure button is clicked.
    /// </summary>
    private string SureBtnType;
    private int SureBtnId;

    public virtual void Start()
    {
        init();
    }

    /// <summary>
    /// Page-wide events are registered on the default center and local ones on Msger. Each name
    /// matches a handler method of this class.
    /// </summary>
    private void init()
    {
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGripServant_Init");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGripServant_ServantList");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxGripServant_refreshLog");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxBlackShopSlaversListHide");
        Msger.AddObserver(this, "btn_HxBlackShopSlaversListHide");
        Msger.AddObserver(this, "on_HxGripServant_dealWithSlavers");
        Msger.AddObserver(this, "set_guibutton_send_id");
        Msger.AddObserver(this, "dealwith_page_hide");
        Msger.AddObserver(this, "on_HxBlackShopDealwithSlaversShow");
        releaseEvent();
    }

    /// <summary>
    /// Both cages, both locks, the five HashMap buttons and the release-friend button all report to
    /// on_release, which tells them apart by GameObject name.
    /// </summary>
    private void releaseEvent()
    {
        Viewer.BlackSHop_Slaver_Cage[0].AddObserver(this, "on_release");
        Viewer.BlackSHop_Slaver_Cage[1].AddObserver(this, "on_release");
        Viewer.BlackSHop_Slaver_Lock_Btn[0].AddObserver(this, "on_release");
        Viewer.BlackSHop_Slaver_Lock_Btn[1].AddObserver(this, "on_release");
        Viewer.HashMap["GuiBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["RevoltBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["HelpBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["SureBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["CannelBtn"].Button.AddObserver(this, "on_release");
        Viewer.BlackShop_Slaver_Page_Btn_Release_Friend.AddObserver(this, "on_release");
    }

    /// <summary>
    /// Returns a string unchanged and converts any other value through Boo's runtime coercion.
    /// </summary>
    private static string AsString(object value)
    {
        return value is string ? (string) value : (string) RuntimeServices.Coerce(value, typeof(string));
    }

    /// <summary>
    /// Vector3 is a struct and localPosition returns a copy, so the copy is changed and returned
    /// for reassignment. Panels are shown and hidden by moving them with these helpers.
    /// </summary>
    private static Vector3 WithX(Vector3 v, float x)
    {
        v.x = x;
        return v;
    }

    private static Vector3 WithY(Vector3 v, float y)
    {
        v.y = y;
        return v;
    }

    /// <summary>
    /// One notification carries several event kinds, told apart by "EventThingsName". HuntTime and
    /// HideList act and then reach the return below; only Init rebuilds the page.
    /// </summary>
    private void on_HxGripServant_Init(Notification e)
    {
        M_BoatSlaver cam = this;
        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "HuntTime"))
            Viewer.BlackShop_Slaver_Page_Up_Info_Cooling_time_Value.text =
                ColorFont.getColorTextByQuality("Red", AsString(Reflect.field(e.data, "EventParam")));

        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "HideList")) cam.slaversListHide();
        if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Init")) return;

        // Old servant widgets are destroyed first, so repeated Init events do not stack them.
        cam.destroyMySlaversList();
        var myInfo = (haxe.lang.DynamicObject) (Reflect.field(e.data, "EventParam"));
        count = RuntimeServices.UnboxInt32(Reflect.field(myInfo, "Count"));
        GuiButtonWithEvent cagebtn = null;
        object identity = Reflect.field(myInfo, "Identity");
        Msger.PostNotification(this, "set_grip_num_text", Reflect.field(myInfo, "SlaveIconInfo"));
        Transform lock_trans = null;
        // Cages are numbered 1 and 2 in the field names "Cage1" and "Cage2", and 0 and 1 in the
        // Viewer arrays.
        for (int i = 1; i <= 2; i++)
        {
            lock_trans = Viewer.BlackSHop_Slaver_Lock[i - 1];
            object iscaged = Reflect.field(myInfo, "Cage" + i);
            cagebtn = Viewer.BlackSHop_Slaver_Cage[i - 1];
            // When CageN is true, the lock is hidden and the cage button gets click layer 1.
            // Otherwise the lock shows and the cage gets layer 0.
            if (RuntimeServices.ToBool(iscaged))
            {
                lock_trans.renderer.enabled = false;
                lock_trans.active = false;
                cagebtn.MyClickLayer = 1;
            }
            else
            {
                lock_trans.renderer.enabled = true;
                lock_trans.active = true;
                cagebtn.MyClickLayer = 0;
            }

            // For a SLAVE, both locks are hidden and both cages get layer 0, whatever CageN says.
            if (RuntimeServices.EqualityOperator(identity, "SLAVE"))
            {
                lock_trans.renderer.enabled = false;
                lock_trans.active = false;
                cagebtn.MyClickLayer = 0;
            }
        }

        // The release-friend button defaults to layer 1; the SLAVE branch sets it back to 0.
        cagebtn = Viewer.BlackShop_Slaver_Page_Btn_Release_Friend;
        cagebtn.MyClickLayer = 1;
        TextMesh identity_t = Viewer.BlackShop_Slaver_Page_Up_Info_Status_Value;
        TextMesh help_t = Viewer.BlackShop_Slaver_Page_Up_Info_Release_Num_Num_Value;
        TextMesh help_title_t = Viewer.BlackShop_Slaver_Page_Up_Info_Release_Num_Title;
        int msArrLen;
        // KING and CIVY share this branch, which moves the captured page to x -10 (SLAVE moves it
        // to 0). CIVY's status text is replaced further down.
        if (RuntimeServices.EqualityOperator(identity, "KING") || RuntimeServices.EqualityOperator(identity, "CIVY"))
        {
            Viewer.BlackShop_Slaver_Captured_Page.localPosition =
                WithX(Viewer.BlackShop_Slaver_Captured_Page.localPosition, -10);
            identity_t.text = ColorFont.getColorText("#a0562d", "主人");
            help_title_t.text = ColorFont.getColorTextByQuality("Yellow", "今日可求救次数：");
            help_t.text = ColorFont.getColorTextByQuality("Yellow",
                Std.@string(Reflect.field(myInfo, "helpRemains")) + "/" + Std.@string(Reflect.field(myInfo, "helps")));
            MyServantInfo = Reflect.field(myInfo, "MyServant");
            msArrLen = HxArray.getLength((Array) MyServantInfo);
            // Example: two entries with cageId 1 and 2 build two widgets at info points 0 and 1
            // and set both cage buttons to layer 0.
            if (msArrLen > 0)
            {
                haxe.lang.DynamicObject msInfo = null;
                int cageid = 0;
                for (int i = 0; i < msArrLen; i++)
                {
                    msInfo = (haxe.lang.DynamicObject) HxArray.getChildByIndex((Array) MyServantInfo, i);
                    cageid = RuntimeServices.UnboxInt32(Reflect.field(msInfo, "cageId"));
                    C_BoatSlaverInfo SlaverInfo = new C_BoatSlaverInfo();
                    SlaverInfo.Build(Msger, Viewer.transform);
                    SlaverInfo.Set_infoData(Viewer.BlackShop_Slaver_infopoint[cageid - 1].localPosition, msInfo);
                    // An occupied cage gets layer 0, overriding the layer 1 that CageN may have
                    // set above.
                    Viewer.BlackSHop_Slaver_Cage[cageid - 1].MyClickLayer = 0;

                    MyServantsObjArr.Add(SlaverInfo);
                }
            }
        }
        else if (RuntimeServices.EqualityOperator(identity, "SLAVE"))
        {
            cagebtn = Viewer.BlackShop_Slaver_Page_Btn_Release_Friend;
            cagebtn.MyClickLayer = 0;
            Viewer.BlackShop_Slaver_Captured_Page.localPosition =
                WithX(Viewer.BlackShop_Slaver_Captured_Page.localPosition, 0);
            identity_t.text = ColorFont.getColorText("#a0562d", "俘虏");
            help_title_t.text = ColorFont.getColorTextByQuality("Yellow", "今日可求救次数：");
            help_t.text = ColorFont.getColorTextByQuality("Yellow",
                Std.@string(Reflect.field(myInfo, "SaveRemains")) + "/" + Std.@string(Reflect.field(myInfo, "Saves")));
        }

        // Runs after the KING/CIVY branch and replaces the status text it set.
        if (RuntimeServices.EqualityOperator(identity, "CIVY")) identity_t.text = ColorFont.getColorText("#a0562d", "自由");
        TextMesh num_t = Viewer.BlackShop_Slaver_Page_Up_Info_Catch_Num_Value;
        // Hunt counts are shown as remaining/total for every identity.
        num_t.text = ColorFont.getColorTextByQuality("Yellow",
            Std.@string(Reflect.field(myInfo, "HuntRemains")) + "/" + Std.@string(Reflect.field(myInfo, "Hunts")));
    }

    private void btn_HxBlackShopSlaversListHide(Notification e)
    {
        M_BoatSlaver cam = this;
        cam.slaversListHide();
    }

    private void on_HxBlackShopSlaversListHide(Notification e)
    {
        M_BoatSlaver cam = this;
        if (RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "Hide")) cam.slaversListHide();
    }

    /// <summary>
    /// Sets the click layer back to 1 and destroys the list last built by
    /// on_HxGripServant_ServantList.
    /// </summary>
    private void slaversListHide()
    {
        ClickLayer.NowClickLayer = 1;
        servantList_c.Destroy();
    }

    /// <summary>
    /// Opens the confirm dialog at x 0 and raises the click layer to 2. The action and id are kept
    /// for the sure branch of on_release. If no servant matches, or the type is neither Release nor
    /// Press, the dialog still slides in with its previous text.
    /// </summary>
    private void on_HxBlackShopDealwithSlaversShow(Notification e)
    {
        M_BoatSlaver cam = this;
        ClickLayer.NowClickLayer = 2;
        SureBtnType = AsString(Reflect.field(e.data, "BtnType"));
        SureBtnId = RuntimeServices.UnboxInt32(Reflect.field(e.data, "SlaverId"));
        string name = null;
        string myprestiage = null;
        int press_neddcoin = 0;
        var tempo = cam.getMySlaverById(SureBtnId);
        if (tempo != null)
            switch (SureBtnType)
            {
                    case "Release":
                    name = AsString(Reflect.field(tempo, "name"));
                    myprestiage = Std.@string(Reflect.field(tempo, "geste"));
                    Viewer.BlackShop_Slaver_dealwith_contents_text.Text = "<s:0.05><c:ffffff>你实在太仁慈了，确定要将<c:00ff00>[" +
                                                                          name + "]<c:ffffff>释放吗？<n>当前可获得" +
                                                                          myprestiage + "声望。";
                    Viewer.BlackShop_Slaver_dealwith_contents_text.change_text("<s:0.05><c:ffffff>你实在太仁慈了，确定要将<c:00ff00>[" +
                                                                               name + "]<c:ffffff>释放吗？<n>当前可获得" +
                                                                               myprestiage + "声望。");
                    break;

                    case "Press":
                    name = AsString(Reflect.field(tempo, "name"));
                    // The cost grows with count: with count 2, 50 + 2 * 25 = 100.
                    press_neddcoin = 50 + count * 25;
                    Viewer.BlackShop_Slaver_dealwith_contents_text.Text = "<s:0.05><c:ffffff>抽干俘虏<c:00ff00>[" + name +
                                                                          "]<c:ffffff>立刻获得大量声望，你确定抽干他？抽干他需要花费" +
                                                                          press_neddcoin + "钻石。<n>压榨俘虏后<c:00ff00>[" +
                                                                          name + "]<c:ffffff>会被自动释放。";
                    Viewer.BlackShop_Slaver_dealwith_contents_text.change_text("<s:0.05><c:ffffff>抽干俘虏<c:00ff00>[" + name +
                                                                               "]<c:ffffff>立刻获得大量声望，你确定抽干他？抽干他需要花费" + press_neddcoin +
                                                                               "钻石。<n>压榨俘虏后<c:00ff00>[" + name +
                                                                               "]<c:ffffff>会被自动释放。");
                    break;
            }

        Viewer.BlackShop_Slaver_dealwith.localPosition = WithX(Viewer.BlackShop_Slaver_dealwith.localPosition, 0);
    }

    /// <summary>
    /// Parks GuiBtn at y 10 and hides the chosen servant's buttons if that id is found, then shows
    /// the timers on every servant widget.
    /// </summary>
    private void on_HxGripServant_BtnHide(int SlaverId)
    {
        M_BoatSlaver cam = this;
        int arrIndex = cam.getMySlaverIndexById(SlaverId);
        C_BoatSlaverInfo myinfo = null;
        Viewer.HashMap["GuiBtn"].GameObj.transform.localPosition =
            WithY(Viewer.HashMap["GuiBtn"].GameObj.transform.localPosition, 10);
        if (arrIndex >= 0)
        {
            myinfo = MyServantsObjArr[arrIndex] as C_BoatSlaverInfo;
            myinfo.Set_BtnHide();
        }

        for (int i = 0; i < MyServantsObjArr.Count; i++)
        {
            myinfo = MyServantsObjArr[i] as C_BoatSlaverInfo;
            myinfo.Set_TimerShow();
        }
    }

    /// <summary>
    /// The event data is a servant id. GuiBtn drops to y 2 and the matching widget animates; an
    /// unknown id only moves the button.
    /// </summary>
    private void on_HxGripServant_dealWithSlavers(Notification e)
    {
        M_BoatSlaver cam = this;
        int Id = RuntimeServices.UnboxInt32(e.data);
        int arrIndex = cam.getMySlaverIndexById(Id);
        Viewer.HashMap["GuiBtn"].GameObj.transform.localPosition =
            WithY(Viewer.HashMap["GuiBtn"].GameObj.transform.localPosition, 2);
        C_BoatSlaverInfo myinfo = null;
        if (arrIndex != -1)
        {
            myinfo = MyServantsObjArr[arrIndex] as C_BoatSlaverInfo;
            myinfo.PlayAnimation();
        }
    }

    private void set_guibutton_send_id(Notification e)
    {
        GuiSendID = RuntimeServices.UnboxInt32(e.data);
    }

    /// <summary>
    /// Slides the dialog to x -10. A true payload, as the sure button sends, also parks GuiBtn at y
    /// 10.
    /// </summary>
    private void dealwith_page_hide(Notification e)
    {
        Viewer.BlackShop_Slaver_dealwith.localPosition = WithX(Viewer.BlackShop_Slaver_dealwith.localPosition, -10);
        if (RuntimeServices.ToBool(e.data))
            Viewer.HashMap["GuiBtn"].GameObj.transform.localPosition =
                WithY(Viewer.HashMap["GuiBtn"].GameObj.transform.localPosition, 10);
    }

    /// <summary>
    /// Linear search on "playerId"; returns the first matching entry, or null if none matches.
    /// </summary>
    private object getMySlaverById(int Id)
    {
        int msArrLen = HxArray.getLength((Array) MyServantInfo);
        for (int i = 0; i < msArrLen; i++)
        {
            object msInfo = HxArray.getChildByIndex((Array) MyServantInfo, i);
            int playerId = RuntimeServices.UnboxInt32(Reflect.field(msInfo, "playerId"));
            if (playerId == Id)
                return msInfo;
        }

        return null;
    }

    /// <summary>
    /// Same search, but returns the position or -1; that position also indexes MyServantsObjArr.
    /// </summary>
    private int getMySlaverIndexById(int Id)
    {
        int msArrLen = HxArray.getLength((Array) MyServantInfo);
        for (int i = 0; i < msArrLen; i++)
        {
            object msInfo = HxArray.getChildByIndex((Array) MyServantInfo, i);
            int playerId = RuntimeServices.UnboxInt32(Reflect.field(msInfo, "playerId"));
            if (playerId == Id)
                return i;
        }

        return -1;
    }

    /// <summary>
    /// Destroys every pooled log row and empties the pool.
    /// </summary>
    public virtual void M_Destroy()
    {
        for (int i = 0; i < LogTipsObjArr.Count; i++)
        {
            C_BoatPlunderLogTipsItem obj = LogTipsObjArr[i] as C_BoatPlunderLogTipsItem;
            ((ControlBase) obj).Destroy();
        }

        LogTipsObjArr.Clear();
    }

    private void destroyMySlaversList()
    {
        for (int i = 0; i < MyServantsObjArr.Count; i++)
        {
            C_BoatSlaverInfo obj = MyServantsObjArr[i] as C_BoatSlaverInfo;
            ((ControlBase) obj).Destroy();
        }

        MyServantsObjArr.Clear();
    }

    /// <summary>
    /// Ignores every event except RefreshLog. Example: 8 records with padding 0.25 give a drag
    /// extent of 2, with rows at y, y + 0.25, up to y + 1.75.
    /// </summary>
    private IEnumerator on_HxGripServant_refreshLog(Notification e)
    {
        if (!RuntimeServices.EqualityOperator(Reflect.field(e.data, "EventThingsName"), "RefreshLog")) yield break;

        destoryItemList();
        object ObjArr = Reflect.field(e.data, "EventParam");
        float item_l = HxArray.getLength((Array) ObjArr);
        Set_Drag_nums(new Vector3(0, TipsItem_padding * item_l, 0));
        float x = Viewer.LogTipsItem_StartPoint.localPosition.x;
        float y = Viewer.LogTipsItem_StartPoint.localPosition.y;
        for (int i = 0; i < item_l; i++)
        {
            M_BoatSlaver cam = this;
            cam.create_item_info(new Vector3(x, TipsItem_padding * i + y, 0), HxArray.getChildByIndex((Array) ObjArr, i));
        }


        // Waits one fixed update after placing the rows, then posts the mask notification for the
        // log list area asynchronously.
        yield return new WaitForFixedUpdate();

        StartCoroutine(NotificationCenter.DefaultCenter().AsynPostNotification(this,
            "mask_screen_set_all_shield_open", "BlackShop_Slaver_Page_Bottom_logList_Show_Area"));
    }

    /// <summary>
    /// Fills the next pooled row if one exists; otherwise builds a new row under the log content
    /// transform and adds it to the pool. Either way, NowArrayIndex advances.
    /// </summary>
    private void create_item_info(Vector3 _pos, object _info)
    {
        C_BoatPlunderLogTipsItem tempo = null;
        if (NowArrayIndex < LogTipsObjArr.Count)
        {
            tempo = LogTipsObjArr[NowArrayIndex] as C_BoatPlunderLogTipsItem;
            // Moves the reused row from its parked position to the new slot before refilling it.
            tempo.SetPoint(_pos);
            tempo.Set_infoData(_pos, _info);
        }
        else
        {
            tempo = new C_BoatPlunderLogTipsItem();
            tempo.Build(Msger, Viewer.BoatPlunder_Top_logList_content.transform);
            tempo.Set_infoData(_pos, _info);
            LogTipsObjArr.Add(tempo);
        }

        NowArrayIndex++;
    }

    /// <summary>
    /// Parks every row off-screen instead of destroying it, and restarts filling at the first row.
    /// </summary>
    private void destoryItemList()
    {
        for (int i = 0; i < LogTipsObjArr.Count; i++)
        {
            C_BoatPlunderLogTipsItem obj = LogTipsObjArr[i] as C_BoatPlunderLogTipsItem;
            obj.SetPoint(DisAppearPoint);
        }

        NowArrayIndex = 0;
    }

    /// <summary>
    /// Buttons are told apart by GameObject name; a name with no branch is ignored.
    /// </summary>
    private void on_release(Notification e)
    {
        M_BoatSlaver cam = this;
        string name = (e.data as GameObject).name;
        // Cage buttons request the servant list with their cage number; lock buttons send
        // "lockedCage" with the same numbers.
        if (name == "CageBg1") cam.sendEventData("ServantList", 1);
        else if (name == "CageBg2") cam.sendEventData("ServantList", 2);
        else if (name == "Lock1") cam.sendEventData("lockedCage", 1);
        else if (name == "Lock2") cam.sendEventData("lockedCage", 2);
        else if (name == "BlackShop_Slaver_Page_Btn_Release_Friend") cam.sendEventData("HelpList", 0);
        else if (name == "guibutton")
        {
            // Sets the layer back to 1, then hides the buttons for the id last stored in
            // GuiSendID.
            ClickLayer.NowClickLayer = 1;
            cam.on_HxGripServant_BtnHide(GuiSendID);
        }
        else if (name == "BlackShop_Slaver_Captured_btn_Revolt") cam.sendEventData("Revolt", 0);
        else if (name == "BlackShop_Slaver_Captured_btn_SeekHelp") cam.sendEventData("SaveList", 0);
        else if (name == "BlackShop_Slaver_dealwith_sure")
        {
            // Sends the stored action and id, then hides the dialog asynchronously and parks
            // GuiBtn through the true payload.
            cam.sendEventData(SureBtnType, SureBtnId);
            ClickLayer.NowClickLayer = 1;
            StartCoroutine(Msger.AsynPostNotification(this, "dealwith_page_hide", true));
        }
        else if (name == "BlackShop_Slaver_dealwith_cannel")
        {
            Viewer.BlackShop_Slaver_dealwith.localPosition = WithX(Viewer.BlackShop_Slaver_dealwith.localPosition,
                -10);
            // Cancel sets click layer 3, unlike the sure branch, which sets 1.
            ClickLayer.NowClickLayer = 3;
        }
    }

    /// <summary>
    /// Every click event has type "click", node "GripServant" and source "UIGripServant". The
    /// second argument travels as "EventParam": a cage number, a servant id or 0.
    /// </summary>
    private void sendEventData(string ThingsName, object SlaverId)
    {
        haxe.lang.DynamicObject objData = new haxe.lang.DynamicObject();
        Reflect.setField(objData, "EventType", "click");
        Reflect.setField(objData, "EventNode", "GripServant");
        Reflect.setField(objData, "EventFrom", "UIGripServant");
        Reflect.setField(objData, "EventThingsName", ThingsName);
        Reflect.setField(objData, "EventParam", SlaverId);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", objData);
    }

    /// <summary>
    /// Builds a new list panel for ServantList, HelpList and SaveList replies; slaversListHide
    /// destroys only the one stored last.
    /// </summary>
    private void on_HxGripServant_ServantList(Notification e)
    {
        object Name = Reflect.field(e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator(Name, "ServantList") || RuntimeServices.EqualityOperator(Name, "HelpList") || RuntimeServices.EqualityOperator(Name, "SaveList"))
        {
            servantList_c = new C_BoatSlaverList();
            servantList_c.Build(Msger, Viewer.transform);
            servantList_c.Set_infoData(e);
        }
    }

    /// <summary>
    /// Resets the drag area, then sets its end edge from the total row height.
    /// </summary>
    private void Set_Drag_nums(Vector3 _v)
    {
        Viewer.BlackShop_Slaver_Bottom_Drag_Back_T.reset_page_bottom();
        Viewer.BlackShop_Slaver_Bottom_Drag_Back_T.set_end_edge_pos_dis(_v);
    }
}
