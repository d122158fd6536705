/*
 * Drives a tattoo turntable screen by sending its button clicks out as "main_on_event"
 * notifications and applying the replies it receives to the viewer's objects. Start registers the
 * notification and button observers, and on_release turns each click into an envelope built by
 * sendMessage. A TattooStart reply sets the target slot and result type and starts the spin.
 * FixedUpdate then steps a selection frame around 33 slots, first quickly and then slowly, until
 * set_turn lands on the target and hands off to HxTattooGetData. The coroutines that follow stop
 * the spin, run it once more for a double result, or fly the prize icon to the bag button and
 * report TattooEnd.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using haxe.lang;


[System.Serializable]
public class M_TattooTurntable : MonoBehaviour{
    public V_TattooTurntable Viewer;
    public NotificationCenter Msger;

    private bool isTurnLast = false;//是否轮盘最后的出结果动画
    /// <summary>
    /// Takes 1, 5, 10 or 50; 1 means no count button is highlighted.
    /// </summary>
    private int timesBtnType = 1;//点击次数 1.2.5次 的其中一个
    private int trunLastNum = 0;//最后滚到的编号
    private string trunType = "";//转盘结束动画的类型 单抽 还是连抽 我的转数动画
    private int time_s = 0;//时间递加 计算转动的节奏
    private bool select_start = false;//是否开始转动
    /// <summary>
    /// Holds the "Tattoo" array from the last TattooInit payload; on_release reads entry i for slot
    /// button i, so it stays null until that payload arrives.
    /// </summary>
    private System.Object Tattoos = null;
    /// <summary>
    /// Running count of frame steps; it is never reset, so each new spin starts from wherever the
    /// frame last stopped.
    /// </summary>
    private int turnNum = 0;

    public void Destroy(){}

    public void Start()
    {
        M_TattooTurntable me = this;
        AddEventListeners();
        me.init();
    }

    public void AddEventListeners(){
        // The strings passed here are the names of handler methods in this class, so renaming a
        // handler means changing its string here as well.
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxTattooTurnShowClose");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxTattooTurnAccept");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxTattooGetShowClose");
        NotificationCenter.DefaultCenter().AddObserver(this, "onTattooTurnShow");
        // Posted after the four subscriptions above, under the tag "c_tattooTurntable", the same
        // tag on_HxTattooTurnShowClose sends when it asks for this control to be destroyed.
        NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone", "c_tattooTurntable");
             
        // Every button reports to the single on_release handler, which tells them apart by
        // comparing the notification data with each button's gameObject.
        Viewer.HideBtn.AddObserver(this,"on_release");
        Viewer.FiveTimesBtn.AddObserver(this,"on_release");
        Viewer.TenTimesBtn.AddObserver(this,"on_release");
        Viewer.FiftyTimesBtn.AddObserver(this,"on_release");
        Viewer.TurnBtn.AddObserver(this,"on_release");
        Viewer.LeftTypeBtn.AddObserver(this,"on_release");
        Viewer.RightTypeBtn.AddObserver(this,"on_release");
        Viewer.TattooBagBtn.AddObserver(this,"on_release");
        Viewer.TattooStoreBtn.AddObserver(this,"on_release");
        Viewer.TattooGetManyPopHideBtn.AddObserver(this,"on_release");
        Viewer.TurnningNowBtn.AddObserver(this,"on_release");
    }

    private void init(){
        int i = 0;
        // Each slot button also reports to on_release; its array index is the slot number that
        // set_turn and setFinalPosition use.
        for( i = 0; i < Viewer.AllTattoo.Length; ++i){
            Viewer.AllTattoo[i].Btn.AddObserver(this,"on_release");
        }
    }

    //按钮点击
    private void on_release(Notification e){
        M_TattooTurntable me = this;

        // Branches are tested in order and only the final else scans the slot buttons, so a new
        // named button needs its own branch before that else.
        if(Viewer.HideBtn.gameObject == e.data){                            
            //关闭界面
            me.sendMessage(null,"UITattooTurn","Hide");
        }else if(Viewer.TurnBtn.gameObject == e.data){
            //还愿 根据 转的次数按钮类型判断
            me.sendMessage(timesBtnType,"UITattooTurn","TurnTattoo");
        }else if(Viewer.LeftTypeBtn.gameObject == e.data){
            //左右花纹选择
            me.sendMessage(timesBtnType,"UITattooTurn","LeftBtn");
        }else if(Viewer.RightTypeBtn.gameObject == e.data){
            //左右花纹选择
            me.sendMessage(timesBtnType,"UITattooTurn","RightBtn");
        }else if(Viewer.TattooBagBtn.gameObject == e.data){
            // The bag branch sends showid 14 as its parameter, while the store branch sends the
            // viewer's transform instead.
            int showid = 14;
            Und3WindowId.SetId(14,15);

            // Both the bag and store branches hide the particle effect and push the viewer to z
            // -1100; onTattooTurnShow undoes both when the screen is shown again.
            ParticleRenderer fuwenEffect_particle = (ParticleRenderer)Viewer.FuwenEffectObj.GetComponent(typeof(ParticleRenderer));
            fuwenEffect_particle.renderer.enabled = false;
            Viewer.transform.position = new Vector3(0,0,-1100);
            //刺青显示后台 事件调度消息
            me.sendMessage(showid,"UITattooTurn","WearTattoo");
        }else if(Viewer.TattooStoreBtn.gameObject == e.data){
            Und3WindowId.SetId(14,51);

            ParticleRenderer fuwenEffect_particle = (ParticleRenderer)Viewer.FuwenEffectObj.GetComponent(typeof(ParticleRenderer));
            fuwenEffect_particle.renderer.enabled = false;
            Viewer.transform.position = new Vector3(0,0,-1100);
            //刺青显示后台 事件调度消息
            me.sendMessage(Viewer.transform,"UITattooTurn","TattooShop");
        }else if(Viewer.FiveTimesBtn.gameObject == e.data){
            // Each count button toggles. Pressing the selected one returns timesBtnType to 1 and
            // passes -1, which matches no highlight index, so every highlight hides. Highlights 0,
            // 1 and 2 pair with 5, 10 and 50; for example, pressing Ten while Five is selected
            // shows highlight 1 and sets 10.
            if(5 == me.timesBtnType){
                me.setTimesBtnSelectedBg(-1);
                me.timesBtnType = 1;
            }else{
                me.setTimesBtnSelectedBg(0);
                me.timesBtnType = 5;
            }
        }else if(Viewer.TenTimesBtn.gameObject == e.data){
            if(10 == me.timesBtnType){
                me.setTimesBtnSelectedBg(-1);
                me.timesBtnType = 1;
            }else{
                me.setTimesBtnSelectedBg(1);
                me.timesBtnType = 10;
            }
        }else if(Viewer.FiftyTimesBtn.gameObject == e.data){
            if(50 == me.timesBtnType){
                me.setTimesBtnSelectedBg(-1);
                me.timesBtnType = 1;
            }else{
                me.setTimesBtnSelectedBg(2);
                me.timesBtnType = 50;
            }
        }else if(Viewer.TattooGetManyPopHideBtn.gameObject == e.data){
            me.sendMessage(null,"UITattooGet","Hide");
        }else if(Viewer.TurnningNowBtn.gameObject == e.data){            
            //连抽 转盘
            me.sendMessage(null,"UITattooTurn","TurnNow");
        }else{
            // Any click not matched above is checked against every slot button; for slot i, the
            // SampleId and Index of Tattoos entry i are copied into a new object.
            int count = Viewer.AllTattoo.Length;
            for(int i = 0; i < count; ++i){
                if(Viewer.AllTattoo[i].Btn.gameObject == e.data){
                    DynamicObject dyObj = new DynamicObject();
                    Reflect.setField(dyObj, "SampleId", Reflect.field(HxArray.getChildByIndex((Array)me.Tattoos, i), "SampleId"));
                    Reflect.setField(dyObj, "Index", Reflect.field(HxArray.getChildByIndex((Array)me.Tattoos, i), "Index"));

                    me.sendMessage(dyObj,"UITattooTurn","TattooClick");//阴阳八卦镜_花纹预览图点击
                }
            }
        }
    }

    private void on_HxTattooTurnShowClose(Notification e){
        //关闭显示抽奖界面
        System.Object EventThingsName = Reflect.field(e.data,"EventThingsName");

        //显示通知
        if(System.Object.Equals(EventThingsName, "Show")){
            // ClickLayer 1 marks this screen as the active layer; the results popup raises it to 2
            // and its Hide drops it back to 1, while closing here sets 0.
            ClickLayer.NowClickLayer = 1;
        }else if(System.Object.Equals(EventThingsName, "Hide")){
            //显示通知
            ClickLayer.NowClickLayer = 0;
            //发送消息销毁组件
            NotificationCenter.DefaultCenter().PostNotification(this, "On_Destory_Control", "c_tattooTurntable");
        }
    }

    private void onTattooTurnShow(Notification e){
        ClickLayer.NowClickLayer = 1;
        // Counterpart of the bag and store branches in on_release: the viewer returns to its local
        // origin and the particle effect is shown again.
        Viewer.transform.localPosition = new Vector3(0,0,0);

        ParticleRenderer fuwenEffect_particle = (ParticleRenderer)Viewer.FuwenEffectObj.GetComponent(typeof(ParticleRenderer));
        fuwenEffect_particle.renderer.enabled = true;
    }

    //抽奖奖品更新
    private void on_HxTattooTurnAccept(Notification e){

        System.Object EventThingsName = Reflect.field(e.data,"EventThingsName");
        if(System.Object.Equals(EventThingsName, "TattooInit")){
            //加载 抽奖数据
            M_TattooTurntable me = this;
            // EventParam is cast to DynamicObject, so a non-null payload of another type raises
            // InvalidCastException.
            me.HxTattooInit((DynamicObject)Reflect.field(e.data,"EventParam"));
        }else if(System.Object.Equals(EventThingsName, "TattooStart")){
            System.Object param;
            // Without EventParam, both trunLastNum and trunType keep their previous values. With
            // it, a missing Index keeps the old target, while Type is still read into trunType.
            if ( null!=Reflect.field(e.data,"EventParam")){
                param = Reflect.field(e.data,"EventParam");
                if (null != Reflect.field(param,"Index")){
                    trunLastNum = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(param,"Index"));
                }
                M_TattooTurntable me = this;
                me.trunType = (string)Reflect.field(param,"Type");
            }

            // Resetting time_s restarts the fast phase in FixedUpdate from its first tick.
            time_s = 0;

            select_start = true;

            // The turn-now button is raised into view while the spin runs; IsVIP, the popup's Hide
            // and both paths that report TattooEnd move it back to y -20.
            Vector3 turnNowBtnPos = Viewer.TurnningNowBtnObj.position;
            turnNowBtnPos.y = 2.314373f;
            Viewer.TurnningNowBtnObj.position = turnNowBtnPos;
        }else if(System.Object.Equals(EventThingsName, "TattooGet")){
            M_TattooTurntable me = this;
            me.HxTattooGetInit((DynamicObject)Reflect.field(e.data,"EventParam"));
        }else if(System.Object.Equals(EventThingsName, "RefreshOwns")){
            Viewer.GoldText.text = ColorFont.getColorText("#ffffff", Reflect.field(Reflect.field(e.data,"EventParam"),"Gold").ToString());
            Viewer.CopperText.text = ColorFont.getColorText("#ffffff", Reflect.field(Reflect.field(e.data,"EventParam"),"Copper").ToString());
            // Points is cast to string, unlike Gold and Copper, which go through ToString, so a
            // non-string Points value throws InvalidCastException.
            Viewer.OwnScoresColorFont.change_text((string)Reflect.field(Reflect.field(e.data,"EventParam"),"Points"));
        }else if(System.Object.Equals(EventThingsName, "IsVIP")){
            Vector3 turnNowBtnPos = Viewer.TurnningNowBtnObj.position;
            turnNowBtnPos.y = -20.0f;
            Viewer.TurnningNowBtnObj.position = turnNowBtnPos;
        }
    }

    private void on_HxTattooGetShowClose(Notification e){
        //关闭显示抽奖界面
        System.Object EventThingsName = Reflect.field(e.data,"EventThingsName");

        //显示通知
        if(System.Object.Equals(EventThingsName, "Show")){
            // The popup is brought forward by setting local z to 6, while Hide pushes its world z
            // to -1100, so the two branches work in different coordinate spaces.
            ClickLayer.NowClickLayer = 2;
            Vector3 popPos = Viewer.TattooGetManyPopObj.localPosition;
            popPos.z = 6;
            Viewer.TattooGetManyPopObj.localPosition = popPos;//层级
        }else if(System.Object.Equals(EventThingsName, "Hide")){

            //显示通知
            ClickLayer.NowClickLayer = 1;
            Vector3 popPos = Viewer.TattooGetManyPopObj.position;
            popPos.z = -1100;
            Viewer.TattooGetManyPopObj.position = popPos;//层级
            Vector3 turnNowBtnPos = Viewer.TurnningNowBtnObj.position;
            turnNowBtnPos.y = -20;
            Viewer.TurnningNowBtnObj.position = turnNowBtnPos;
        }
    }

    private void HxTattooGetInit(DynamicObject _v){

        // Only the "Many" type is handled; any other Type leaves the spin state unchanged.
        System.Object type = Reflect.field(_v,"Type");
        if(System.Object.Equals(type, "Many")){
            // Clearing select_start stops the fast phase in FixedUpdate, and the selection frame
            // moves below view to y -10; isTurnLast is left as it is.
            time_s = 0;
            select_start = false;
            Vector3 selectPos = Viewer.TattooTurnSelect.position;
            selectPos.y = -10.0f;
            Viewer.TattooTurnSelect.position = selectPos;
            Viewer.TattooGetManyPopColorFont.change_text((string) Reflect.field(_v,"Desc"));
            
        }

        
    }

    //初始化界面信息
    private void HxTattooInit(DynamicObject _v){
        // Puts the double-award banner at y -10, the same hidden height that HxTattooGet and
        // HxTattooGetTwo use after a draw.
        Vector3 bannerPos = Viewer.DoubleAwardObj.localPosition;
        bannerPos.y = -10.0f;
        Viewer.DoubleAwardObj.localPosition = bannerPos;

        //数据赋值
        Viewer.RouletteTipsColorFont.change_text((string) Reflect.field(_v,"RouletteTips"));
        // Gold and Copper are converted with ToString, while Points and Take must already be
        // strings for their casts to succeed.
        Viewer.GoldText.text = ColorFont.getColorText("#ffffff", Reflect.field(Reflect.field(_v,"Own"),"Gold").ToString());
        Viewer.CopperText.text = ColorFont.getColorText("#ffffff", Reflect.field(Reflect.field(_v,"Own"),"Copper").ToString());
        Viewer.OwnScoresColorFont.change_text((string) Reflect.field(Reflect.field(_v,"Own"),"Points"));

        //消耗值
        Viewer.CostMoneyColorFont.change_text((string) Reflect.field(_v,"Take"));

        //左边按钮
        if(Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(_v,"LeftBtn"))){
            // A true LeftBtn flag places the button at its shown height, and false moves it to y
            // -30, outside the view; RightBtn below works the same way with its own height.
            Vector3 leftBtnPos = Viewer.LeftTypeBtn.transform.localPosition;
            leftBtnPos.y = -1.15634f;
            Viewer.LeftTypeBtn.transform.localPosition = leftBtnPos;
        }else{
            Vector3 leftBtnPos = Viewer.LeftTypeBtn.transform.localPosition;
            leftBtnPos.y = -30.0f;
            Viewer.LeftTypeBtn.transform.localPosition = leftBtnPos;
        }

        //右边按钮
        if(Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(_v,"RightBtn"))){
            Vector3 rightBtnPos = Viewer.RightTypeBtn.transform.localPosition;
            rightBtnPos.y = -1.752236f;
            Viewer.RightTypeBtn.transform.localPosition = rightBtnPos;
        }else{
            Vector3 rightBtnPos = Viewer.RightTypeBtn.transform.localPosition;
            rightBtnPos.y = -30.0f;
            Viewer.RightTypeBtn.transform.localPosition = rightBtnPos;
        }

        M_TattooTurntable me = this;
        me.Set_Type_Turn((string) Reflect.field(_v,"Type"));

        //花纹贴图信息
        Tattoos = Reflect.field(_v,"Tattoo");
        DynamicObject tattoodyObj = null;
        int i = 0;
        // Entries are written to AllTattoo by index, so the Tattoo array must not be longer than
        // AllTattoo; slots past its length keep their previous sprite coordinates. Each entry's
        // Map supplies the X and Y that set_mesh_uv applies.
        for(i = 0; i < HxArray.getLength((Array)Tattoos); ++i){
            tattoodyObj = (DynamicObject)Reflect.field(HxArray.getChildByIndex((Array)Tattoos, i),"Map");
            Viewer.AllTattoo[i].BmpSpriteMeshUV.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(tattoodyObj,"X"));
            Viewer.AllTattoo[i].BmpSpriteMeshUV.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(tattoodyObj,"Y"));
            Viewer.AllTattoo[i].BmpSpriteMeshUV.set_mesh_uv();
        }
    }

    //转的次数按钮选中状态切换
    private void setTimesBtnSelectedBg(int _num){
        // Highlight i is raised to its shown height only when i equals _num, and every other one
        // goes to y -20, so passing -1 hides all of them.
        int count = Viewer.TimesBtnSelectedObj.Length;
        Vector3 selectedBgPos;
        for(int i = 0; i < count; ++i){
            if(i == _num){
                selectedBgPos = Viewer.TimesBtnSelectedObj[i].localPosition;
                selectedBgPos.y = 0.08769059f;
                Viewer.TimesBtnSelectedObj[i].localPosition = selectedBgPos;
            }else{
                selectedBgPos = Viewer.TimesBtnSelectedObj[i].localPosition;
                selectedBgPos.y = -20.0f;
                Viewer.TimesBtnSelectedObj[i].localPosition = selectedBgPos;
            }
        }
    }

    //转盘类型切换
    private void Set_Type_Turn(string Type){
        // Each known type sets the turn button's sprite coordinates; an unmatched type keeps the
        // previous coordinates, and set_mesh_uv is still called after the switch.
        switch(Type){
            case "PUTONG":
                Viewer.TurnBtnSpriteMeshUV.SpriteX = 14;
                Viewer.TurnBtnSpriteMeshUV.SpriteY = 821;
                break;
            case "JINGZHI":
                Viewer.TurnBtnSpriteMeshUV.SpriteX = 158;
                Viewer.TurnBtnSpriteMeshUV.SpriteY = 821;
                break;
            case "ZHUOYUE":
                Viewer.TurnBtnSpriteMeshUV.SpriteX = 412;
                Viewer.TurnBtnSpriteMeshUV.SpriteY = 819;
                break;
            case "NITIAN":
                Viewer.TurnBtnSpriteMeshUV.SpriteX = 556;
                Viewer.TurnBtnSpriteMeshUV.SpriteY = 819;
                break;
            case "CHUANSHUO":
                Viewer.TurnBtnSpriteMeshUV.SpriteX = 701;
                Viewer.TurnBtnSpriteMeshUV.SpriteY = 821;
                break;
            case "YAOTIAN":
                Viewer.TurnBtnSpriteMeshUV.SpriteX = 846;
                Viewer.TurnBtnSpriteMeshUV.SpriteY = 819;
                break;
        }
        Viewer.TurnBtnSpriteMeshUV.set_mesh_uv();
    }

    private void sendMessage(System.Object _param,string _form,string _thingsName){
        // Every outgoing event shares this envelope: EventType "click", EventNode "Tattoo", the
        // sending screen in EventFrom, the action in EventThingsName and an optional EventParam,
        // all posted as "main_on_event".
        DynamicObject o = new DynamicObject();
        Reflect.setField(o, "EventType", "click");
        Reflect.setField(o, "EventNode", "Tattoo");
        Reflect.setField(o, "EventFrom", _form);
        Reflect.setField(o, "EventThingsName", _thingsName);
        Reflect.setField(o, "EventParam", _param);
        //发送消息
        NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",o);
    }

    public void FixedUpdate() {
        var me = this;
        // The spin only advances while Und3WindowId reports 14.
        if(Und3WindowId.Get_WIN_id() == 14){
            if( select_start ){
                // Fast phase: below tick 20, the frame steps on even ticks only (2, 4 … 18, nine
                // steps), then on every tick from 20 to 100, 81 more, for 90 steps before the slow
                // phase.
                time_s++;
                //节奏控制
                if(time_s<20 && time_s % 2 == 0){
                    me.set_turn();
                }else if(time_s >= 20){
                    me.set_turn();
                }

                //时间到开展结束动画1
                if(time_s == 100){
                    select_start = false;
                    isTurnLast = true;//轮盘最后动画
                    time_s = 0;
                }
            }
            //轮盘结果设定动画
            if(isTurnLast){
                // Slow phase: steps fall on ticks 3, 6 … 99, which is 33 steps, one full lap, so
                // any target from 0 to 32 is reached exactly once; the result handling then clears
                // isTurnLast.
                time_s++;
                if(time_s < 100 && time_s % 3 == 0){
                    me.set_turn();
                }
            }
        }
    }

    //转动开始 点击对象出发框动画动画
    private void set_turn()//设置轮盘转动
    {
        // Each call advances the frame by one slot and wraps after 33, so AllTattoo must hold at
        // least 33 buttons for setFinalPosition to index them.
        this.turnNum++;
        // This is turnNum modulo 33, kept in 0 to 32. Example: turnNum 70 gives laps 2 and slot 4.
        // An exact multiple such as 33 leaves slot at 0.
        int laps = this.turnNum/33;
        int slot = 0;
        if(turnNum > 33*laps){
            if(laps > 0){
                slot = this.turnNum - 33*laps;
            }else{
                slot = this.turnNum;
            }
        }
        this.setFinalPosition(slot);
        // The result fires only in the slow phase, when the wrapped slot equals the target set by
        // TattooStart.
        if(isTurnLast && slot == trunLastNum){
            //开始抽奖
            this.HxTattooGetData(trunType,trunLastNum);
        }
    }

    //设置选中点的位置
    public void setFinalPosition(int num){
        // The frame is placed at the slot button's world position minus a fixed offset; num must
        // be a valid AllTattoo index.
        Viewer.TattooTurnSelect.position = Viewer.AllTattoo[num].Btn.transform.position-new Vector3(0.467346f,0.461389f,0.5f);
    }

    public void HxTattooGetData(string typed,int index){
        M_TattooTurntable me = this;
        // "One" shows a single prize; "Two" raises the double-award banner and runs the spin
        // again; "Many" stops at once and reports TattooEnd. Any other type is ignored.
        switch(typed){
            case "One"://抽中单个物品
                StartCoroutine_Auto(this.HxTattooGet(index));
                break;
            case "Two"://连续抽中2个
                Vector3 bannerPos = Viewer.DoubleAwardObj.localPosition;
                bannerPos.y = 1.1699681f;
                Viewer.DoubleAwardObj.localPosition = bannerPos;
                StartCoroutine_Auto(this.HxTattooGetTwo(index));
                break;
            case "Many":
                select_start = false;
                isTurnLast = false;
                time_s = 0;
                me.sendMessage(null,"UITattooTurn","TattooEnd");
                Vector3 turnNowBtnPos = Viewer.TurnningNowBtnObj.position;
                turnNowBtnPos.y = -20.0f;
                Viewer.TurnningNowBtnObj.position = turnNowBtnPos;
                break;
        }
    }

    //连续抽中2个
    public IEnumerator HxTattooGetTwo(int num) {
        // A Unity coroutine runs synchronously up to its first yield, so isTurnLast is cleared
        // before set_turn returns, and the slow phase stops stepping.
        var me = this;
        me.isTurnLast = false;

        // The frame parks on slot 0 for two seconds. The spin then restarts in its fast phase with
        // trunType "One", so the second pass ends on the same trunLastNum and goes through
        // HxTattooGet.
        me.setFinalPosition(0);
        yield return new WaitForSeconds(2);

        me.time_s = 0;
        me.select_start = true;
        me.trunType = "One";
        Vector3 bannerPos = me.Viewer.DoubleAwardObj.localPosition;
        bannerPos.y = -10.0f;
        me.Viewer.DoubleAwardObj.localPosition = bannerPos;
    }

    public IEnumerator HxTattooGet(int num) {
        var me = this;
        // All spin flags are cleared, and the frame is parked on the winning slot before the
        // one-second pause.
        me.select_start = false;
        me.isTurnLast = false;
        me.time_s = 0;
        me.setFinalPosition(num);

        yield return new UnityEngine.WaitForSeconds(1);
        // Hides the double-award banner, which stays raised through the second spin of a "Two"
        // result.
        Vector3 bannerPos = me.Viewer.DoubleAwardObj.localPosition;
        bannerPos.y = -10.0f;
        me.Viewer.DoubleAwardObj.localPosition = bannerPos;

        // The flying icon starts at the slot button's parent position and reuses that slot's
        // sprite coordinates, truncated to int.
        me.StartCoroutine_Auto(me.Hxmove_postion(me.Viewer.AllTattoo[num].Btn.transform.parent.position,
            (int)me.Viewer.AllTattoo[num].BmpSpriteMeshUV.SpriteX,
            (int)me.Viewer.AllTattoo[num].BmpSpriteMeshUV.SpriteY));
    }

    //界面奖品移动动画 
    public IEnumerator Hxmove_postion(Vector3 v_p, int x, int y){
        var me = this;

        // The moving icon takes the prize's position and sprite before the tween starts, so it
        // appears over the won slot.
        me.Viewer.TattooMoveObj.position = v_p;
        me.Viewer.TattooMoveSpriteMeshUV.SpriteX = x;
        me.Viewer.TattooMoveSpriteMeshUV.SpriteY = y;
        me.Viewer.TattooMoveSpriteMeshUV.set_mesh_uv();

        {//动画起始点
            TweenPositionObject tween_moveobj = new TweenPositionObject();
            // The target is the bag button's position with z forced to 20; the 0.5 second tween
            // ends within the 0.8 second wait below.
            var flyTarget = me.Viewer.TattooBagBtn.transform.position;
            flyTarget.z = 20;
            tween_moveobj.tweenValue = flyTarget;
            tween_moveobj.totalTime = 0.5f;
            me.Viewer.TattooMoveUnityTween.TweenPosition(tween_moveobj);
        }

        yield return new WaitForSeconds(0.8f);

        // After the flight, the icon drops to y -40, out of view, TattooEnd is reported, and the
        // turn-now button is hidden.
        Vector3 moveIconPos = me.Viewer.TattooMoveObj.position;
        moveIconPos.y = -40;
        me.Viewer.TattooMoveObj.position = moveIconPos;

        me.sendMessage(null,"UITattooTurn","TattooEnd");

        Vector3 turnNowBtnPos = me.Viewer.TurnningNowBtnObj.position;
        turnNowBtnPos.y = -20;
        me.Viewer.TurnningNowBtnObj.position = turnNowBtnPos;
    }
}
