/// <summary>
/// Runs a tabbed activity menu of eight modules, numbered 0 to 7, each tied to one button on the
/// Viewer. Start subscribes on_release to all nine buttons and close to the default center.
/// on_release maps the clicked button's GameObject to a module number and calls switchingModule,
/// which posts a Menu/Show event to 'main_on_event'. The close button instead runs close, which
/// posts a Hide event for the module held in currentMark. SetSelect must have recorded currentMark
/// first, since both methods read it.
/// </summary>
public class M_ActivityCommon : UnityEngine.MonoBehaviour {
    public V_ActivityCommon Viewer;
    public NotificationCenter Msger;
    private int currentMark;
    public M_ActivityCommon() {
    }
    void Start() {
        addEventListener();
    }
    /// <summary>
    /// Every button reports to the same on_release handler. The close button is told apart from the
    /// module buttons only by comparing the notification data with each button's GameObject there.
    /// </summary>
    private void addEventListener() {
        Viewer.CloseBtn.AddObserver(this, "on_release");
        Viewer.OpenActivityBtn.AddObserver(this, "on_release");
        Viewer.ActivityBtn.AddObserver(this, "on_release");
        Viewer.DailyTaskBtn.AddObserver(this, "on_release");
        Viewer.MoneyTreeBtn.AddObserver(this, "on_release");
        Viewer.LimitActivityBtn.AddObserver(this, "on_release");
        Viewer.DiscountShopBtn.AddObserver(this, "on_release");
        Viewer.BuyHeroBtn.AddObserver(this, "on_release");
        Viewer.DianjiangBtn.AddObserver(this, "on_release");
        // This one listens on the default center rather than on a button, and its name matches
        // close() below.
        NotificationCenter.DefaultCenter().AddObserver(this, "close");
    }
    /// <summary>
    /// currentMark is the only state that close and switchingModule share, and this is the only
    /// place in the class that writes it. Mark 0 and any value outside 1–7 leave the effect on
    /// OpenActivityBtn, because the position starts from that button.
    /// </summary>
    public virtual void SetSelect(int _currentMark) {
        currentMark = _currentMark;
        UnityEngine.Vector3 mMVector3 = ((UnityEngine.Component)Viewer.OpenActivityBtn).transform.position;
        int num = currentMark;
        if (num == 1) {
            mMVector3 = ((UnityEngine.Component)Viewer.ActivityBtn).transform.position;
        }
        else if (num == 2) {
            mMVector3 = ((UnityEngine.Component)Viewer.DailyTaskBtn).transform.position;
        }
        else if (num == 3) {
            mMVector3 = ((UnityEngine.Component)Viewer.MoneyTreeBtn).transform.position;
        }
        else if (num == 4) {
            mMVector3 = ((UnityEngine.Component)Viewer.LimitActivityBtn).transform.position;
        }
        else if (num == 5) {
            mMVector3 = ((UnityEngine.Component)Viewer.DiscountShopBtn).transform.position;
        }
        else if (num == 6) {
            mMVector3 = ((UnityEngine.Component)Viewer.BuyHeroBtn).transform.position;
        }
        else if (num == 7) {
            mMVector3 = ((UnityEngine.Component)Viewer.DianjiangBtn).transform.position;
        }
        // The same fixed offset is taken from every button's position, so the effect keeps one
        // relative placement. For example, a button at (1, 2, 0) puts the effect at (0.9811809,
        // 1.9811809, -0.01).
        mMVector3.x = mMVector3.x - 0.0188191f;
        mMVector3.y = mMVector3.y - 0.0188191f;
        mMVector3.z = mMVector3.z - 0.01f;
        Viewer.SelectEffect.position = mMVector3;
    }
    /// <summary>
    /// EventNode and EventFrom are chosen by currentMark. For a mark outside 0–7 neither field is
    /// set, so the event carries only EventType, EventParam and EventThingsName.
    /// </summary>
    public virtual void close() {
        haxe.lang.DynamicObject dynamicObject = new haxe.lang.DynamicObject();
        Reflect.setField(dynamicObject, "EventType", "click");
        Reflect.setField(dynamicObject, "EventParam", null);
        Reflect.setField(dynamicObject, "EventThingsName", "Hide");
        int num = currentMark;
        if (num == 0) {
            Reflect.setField(dynamicObject, "EventNode", "ServicePacks");
            Reflect.setField(dynamicObject, "EventFrom", "UIServicePacks");
        }
        else if (num == 1) {
            Reflect.setField(dynamicObject, "EventNode", "Activity");
            Reflect.setField(dynamicObject, "EventFrom", "UIActivity");
        }
        else if (num == 2) {
            Reflect.setField(dynamicObject, "EventNode", "Daily");
            Reflect.setField(dynamicObject, "EventFrom", "UIDaily");
        }
        else if (num == 3) {
            Reflect.setField(dynamicObject, "EventNode", "MoneyTree");
            Reflect.setField(dynamicObject, "EventFrom", "UIMoneyTree");
        }
        else if (num == 4) {
            Reflect.setField(dynamicObject, "EventNode", "LimitActivity");
            Reflect.setField(dynamicObject, "EventFrom", "UILimitActivity");
        }
        else if (num == 5) {
            Reflect.setField(dynamicObject, "EventNode", "DiscountShop");
            Reflect.setField(dynamicObject, "EventFrom", "UIDiscountShop");
            // Only mark 5 overwrites EventThingsName, replacing the value set above with a
            // lowercase one.
            Reflect.setField(dynamicObject, "EventThingsName", "hide");
        }
        else if (num == 6) {
            Reflect.setField(dynamicObject, "EventNode", "GroupBuy");
            Reflect.setField(dynamicObject, "EventFrom", "UIGroupBuy");
        }
        else if (num == 7) {
            Reflect.setField(dynamicObject, "EventNode", "PointHero");
            Reflect.setField(dynamicObject, "EventFrom", "UIPointHero");
        }
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
    }
    /// <summary>
    /// Choosing the mark already in currentMark posts nothing. currentMark is not changed here, so
    /// a new selection is recorded only when SetSelect is called. Marks 0, 2 and 3 use EventFrom
    /// names with a Menu prefix, while the rest reuse the names close() sends. An out-of-range mark
    /// posts the event with no EventFrom.
    /// </summary>
    private void switchingModule(int _mark) {
        if (_mark == currentMark) {
            return;
        }
        haxe.lang.DynamicObject dynamicObject = new haxe.lang.DynamicObject();
        Reflect.setField(dynamicObject, "EventType", "click");
        Reflect.setField(dynamicObject, "EventNode", "Menu");
        Reflect.setField(dynamicObject, "EventParam", null);
        Reflect.setField(dynamicObject, "EventThingsName", "Show");
        int num = _mark;
        if (num == 0) {
            Reflect.setField(dynamicObject, "EventFrom", "UIMenuServicePacks");
        }
        else if (num == 1) {
            Reflect.setField(dynamicObject, "EventFrom", "UIActivity");
        }
        else if (num == 2) {
            Reflect.setField(dynamicObject, "EventFrom", "UIMenuDaily");
        }
        else if (num == 3) {
            Reflect.setField(dynamicObject, "EventFrom", "UIMenuMoneyTree");
        }
        else if (num == 4) {
            Reflect.setField(dynamicObject, "EventFrom", "UILimitActivity");
        }
        else if (num == 5) {
            Reflect.setField(dynamicObject, "EventFrom", "UIDiscountShop");
        }
        else if (num == 6) {
            Reflect.setField(dynamicObject, "EventFrom", "UIGroupBuy");
        }
        else if (num == 7) {
            Reflect.setField(dynamicObject, "EventFrom", "UIPointHero");
        }
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", dynamicObject);
    }
    /// <summary>
    /// The data is matched against each button's GameObject in turn and the first match wins. Data
    /// that matches no button does nothing.
    /// </summary>
    public virtual void on_release(Notification e) {
        object mData = e.data;
        // close() runs before the destroy request, so the Hide event goes out while currentMark
        // still names the open module. The return skips the module checks below.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mData, ((UnityEngine.Component)Viewer.CloseBtn.transform).gameObject)) {
            close();
            ClickLayer.NowClickLayer = 0;
            NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "C_ActivityCommon");
            return;
        }
        // The buttons map to the same numbers used by SetSelect and close: OpenActivityBtn 0,
        // ActivityBtn 1, DailyTaskBtn 2, MoneyTreeBtn 3, LimitActivityBtn 4, DiscountShopBtn 5,
        // BuyHeroBtn 6, DianjiangBtn 7.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mData, ((UnityEngine.Component)Viewer.OpenActivityBtn.transform).gameObject)) {
            switchingModule(0);
        }
        else {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mData, ((UnityEngine.Component)Viewer.ActivityBtn.transform).gameObject)) {
                switchingModule(1);
            }
            else {
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mData, ((UnityEngine.Component)Viewer.DailyTaskBtn.transform).gameObject)) {
                    switchingModule(2);
                }
                else {
                    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mData, ((UnityEngine.Component)Viewer.MoneyTreeBtn.transform).gameObject)) {
                        switchingModule(3);
                    }
                    else {
                        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mData, ((UnityEngine.Component)Viewer.LimitActivityBtn.transform).gameObject)) {
                            switchingModule(4);
                        }
                        else {
                            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mData, ((UnityEngine.Component)Viewer.DiscountShopBtn.transform).gameObject)) {
                                switchingModule(5);
                            }
                            else {
                                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mData, ((UnityEngine.Component)Viewer.BuyHeroBtn.transform).gameObject)) {
                                    switchingModule(6);
                                }
                                else {
                                    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(mData, ((UnityEngine.Component)Viewer.DianjiangBtn.transform).gameObject)) {
                                        switchingModule(7);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
