/*
 * Runs the first page of the player's own alliance panel in Unity. It fills the alliance, notice,
 * self and member-list areas from event objects that arrive through the page's notification
 * center. Button clicks go back out as "main_on_event" events on the global center. The player's
 * duty and the member count are stored in fields, and both decide how the disband button is shown.
 * Start must run init before the listeners are registered, because the handlers rely on the member
 * list, the popup controller and the saved disband-button depth.
 */
using System;
using System.Collections;
using UnityEngine;

// 玩家自己的联盟里面的 第一个页面 信息介绍页面
[System.Serializable]
public class M_TongPage1 : MonoBehaviour
{
    public V_TongPage1          Viewer;
    /// <summary>
    /// Page-local notification channel. The outgoing "main_on_event" and some cross-page messages
    /// use NotificationCenter.DefaultCenter() instead.
    /// </summary>
    public NotificationCenter	Msger;
    
    /// <summary>
    /// Static, so every instance shares it. set_self_info sets it from the NoticeBtnStatus flag,
    /// and memberInfoShow reads it to pick which action menu to move.
    /// </summary>
    [System.NonSerialized]
    static public bool IsTongLeader = false;    // 玩家是否是联盟盟主

    //公用
    private C_TongPagePop       c_TongPagePop;
    /// <summary>
    /// Created anew each time set_self_info receives a record with the notice-button flag set. It
    /// stays unset for players who never receive that flag.
    /// </summary>
    private C_EditText          c_EditText;
    /// <summary>
    /// True only when OcupationInt is exactly 1. It decides whether tong_delete_btn_show_hide
    /// reveals the disband controls.
    /// </summary>
    private bool                NowPlayerIsLeader = false;  // 当前玩家是否是盟主
    
    /// <summary>
    /// True when the last member list held exactly one entry, not a ratio. It chooses between the
    /// usable and the locked disband button.
    /// </summary>
    private bool                TongMemberNumIsOne = false; // 联盟里当前玩家占有率
    
    /// <summary>
    /// World-space z of the disband button, captured in init. tong_delete_btn_show_hide moves the
    /// button back to this depth after it has been pushed to -1100.
    /// </summary>
    private float               DeleteTongBtnPosZ;        // 解散联盟按钮的z
    
    /// <summary>
    /// Set by memberInfoSet. Both watch-equipment branches of on_release read its "MemberName"
    /// field, so a member must be selected first.
    /// </summary>
    private haxe.lang.DynamicObject selecedItemParam;   //选中的联盟成员 

    private float MemberInfoEachDis = 0.4f;  //每行信息间距
    /// <summary>
    /// Seven rows per page and the 2.8 page spacing (seven rows of 0.4) are what PageDrag is given
    /// in both reset calls.
    /// </summary>
    private int EachPageInfoNum = 7;    // 联盟成员每页显示的信息行数
    private float MemberInfoPageDis = 2.8f;  // 每页间距

    /// <summary>
    /// Holds the C_TongPageMemberInfo rows built by order_member_info, in build order.
    /// clear_member_info destroys and empties them.
    /// </summary>
    private ArrayList MemberInfoArr;
    /// <summary>
    /// Static time in seconds of the last recruit broadcast. Starting at -60 means the first check
    /// only needs Time.time &gt; 0.
    /// </summary>
    [System.NonSerialized]
    static public int InviteSendNoticeLastTime = -60;
    
	// Use this for initialization
	public void Start ()
    {
        // init must come first: handlers registered next use MemberInfoArr, c_TongPagePop and
        // DeleteTongBtnPosZ.
        init();
		AddEventListeners();
    }
    
    public void AddEventListeners()
    {
        // Registered before "CreatePerfabDone" is posted, so data sent in reply to that post
        // already has a listener.
        Msger.AddObserver(this, "tongPageOnMessageCome1");  // xml数据获得
        Msger.PostNotification(this, "CreatePerfabDone", "page1");
        Msger.AddObserver(this, "tongPageAutoFixCameraSet"); 
        
        Msger.AddObserver(this, "memberInfoShow");
        Msger.AddObserver(this, "onEditTextDone");
        Msger.AddObserver(this, "memberInfoSet");
        
        Viewer.BtnKickOut.AddObserver(this, "on_release");
        Viewer.BtnWatchEquip.AddObserver(this, "on_release");
         
        Viewer.BtnLeaderKickOut.AddObserver(this, "on_release");
        Viewer.BtnLeaderGiven.AddObserver(this, "on_release");
        Viewer.BtnLeaderWatchEquip.AddObserver(this, "on_release");
        
        // Every button reports to the same on_release handler, which tells them apart by comparing
        // the clicked GameObject.
        Viewer.HashMap["editNoticeBtn"].Button.AddObserver(this, "on_release");
       
        Viewer.HashMap["inviteSendnoticeBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["getSalaryBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["leaveTongBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["deleteTongBtn"].Button.AddObserver(this, "on_release");      
    }
    
    private void init()
    {
        MemberInfoArr = new ArrayList();
        
        // Records the designer-placed depth before any handler moves the button to -1100.
        DeleteTongBtnPosZ = Viewer.DeleteTongBtn.position.z;
        
        c_TongPagePop =  new C_TongPagePop();
        c_TongPagePop.Build(Msger, Viewer.TongPagePop, transform);

    }
    
    // 获得联盟成员的信息
    void memberInfoSet(Notification e)
    {
        
        selecedItemParam = (haxe.lang.DynamicObject)e.data;
    }
    
    void on_release(Notification e)
    {
        
        if (e.data == Viewer.HashMap["editNoticeBtn"].GameObj)  //修改公告按钮
        {
            // Only forwards the click on the global center. The actual notice text comes back
            // later through onEditTextDone.
            NotificationCenter.DefaultCenter().PostNotification(this, "on_release_notice");
        }else if (e.data == Viewer.HashMap["inviteSendnoticeBtn"].GameObj)  //招募下属按钮
        {
            // Despite its name, editNotice sends the recruit broadcast under a one-minute
            // throttle.
            editNotice();
        }else if (e.data == Viewer.HashMap["getSalaryBtn"].GameObj)  //领取佣金按钮
        {
            sendMessage(null, "GetSalary");
        }else if (e.data == Viewer.HashMap["leaveTongBtn"].GameObj)  //退出联盟按钮
        {
            Msger.PostNotification(this, "onTongPagePopShow", "LeaveTong");
            Msger.PostNotification(this, "onSetTitle", "你确定要退出吗?");
             // Both confirmation popups set the click layer to 2 after posting their title.
             ClickLayer.NowClickLayer =2;
        }else if(e.data == Viewer.HashMap["deleteTongBtn"].GameObj)  //解散联盟按钮
        {
            Msger.PostNotification(this, "onTongPagePopShow", "TongDelete");
            Msger.PostNotification(this, "onSetTitle", "你确定要解散联盟吗?");
             ClickLayer.NowClickLayer = 2;
        }
       
        
       // 以下为鼠标点击 较场成员信息 的事件
        if (e.data == Viewer.BtnKickOut.gameObject)
        {
            // Moves the button's third ancestor to local z -1100, the same depth this class uses
            // for anything it hides. The menu closes before the kick confirmation is requested.
            int setZ = -1100;
            Vector3 nowPos = Viewer.BtnKickOut.transform.parent.parent.parent.localPosition;
            nowPos.z = setZ;
            Viewer.BtnKickOut.transform.parent.parent.parent.localPosition = nowPos;
            Msger.PostNotification(this, "tongInfoKickAskPageShow");
        }
        else if (e.data == Viewer.BtnWatchEquip.gameObject)  //查看装备按钮
        {
            // Window id 11 is sent along with the selected member's name. The whole tong page is
            // then hidden and the menu closed.
            int evenType = 11;
            haxe.lang.DynamicObject messObj = new haxe.lang.DynamicObject();
            Reflect.setField(messObj, "Name", Reflect.field(selecedItemParam, "MemberName"));
            Reflect.setField(messObj, "WindId", evenType);
            sendMessage(messObj, "MemberInfo");
            
            Msger.PostNotification(this, "tongPageHide");
            
            int setZ = -1100;
            Vector3 nowPos = Viewer.BtnWatchEquip.transform.parent.parent.parent.localPosition;
            nowPos.z = setZ;
            Viewer.BtnWatchEquip.transform.parent.parent.parent.localPosition = nowPos;
        }
        else if(e.data == Viewer.BtnLeaderKickOut.gameObject)  //盟主权限踢出联盟按钮
        {
            int setZ = -1100;
            Vector3 nowPos = Viewer.BtnLeaderKickOut.transform.parent.parent.parent.localPosition;
            nowPos.z = setZ;
            Viewer.BtnLeaderKickOut.transform.parent.parent.parent.localPosition = nowPos;
            Msger.PostNotification(this, "tongInfoKickAskPageShow");
        }
        else if (e.data == Viewer.BtnLeaderGiven.gameObject)  //盟主权限授予盟主按钮
        {
            int setZ = -1100;
            Vector3 nowPos = Viewer.BtnLeaderGiven.transform.parent.parent.parent.localPosition;
            nowPos.z = setZ;
            Viewer.BtnLeaderGiven.transform.parent.parent.parent.localPosition = nowPos;
            Msger.PostNotification(this, "tongInfoGiveLeaderAskPageShow");
        }
        else if (e.data == Viewer.BtnLeaderWatchEquip.gameObject)  //盟主权限查看盔甲按钮
        {
            int evenType = 11;
            haxe.lang.DynamicObject messObj = new haxe.lang.DynamicObject();
            Reflect.setField(messObj, "Name", Reflect.field(selecedItemParam, "MemberName"));
            Reflect.setField(messObj, "WindId", evenType);
            sendMessage(messObj, "MemberInfo");
            
            Msger.PostNotification(this, "tongPageHide");
            
            int setZ = -1100;
            Vector3 nowPos = Viewer.BtnLeaderWatchEquip.transform.parent.parent.parent.localPosition;
            nowPos.z = setZ;
            Viewer.BtnLeaderWatchEquip.transform.parent.parent.parent.localPosition = nowPos;
        }
    }
    
    // 编辑 公告信息
    void onEditTextDone(Notification e)
    {
        // Trimmed to 90 characters to match the limit given to C_EditText. For example, 120 typed
        // characters leave characters 0–89.
        string editText = e.data.ToString();
        haxe.lang.DynamicObject tempData = new haxe.lang.DynamicObject();
        
        if (editText.Length > 90)
            editText = editText.Substring(0, 90);
        
        Reflect.setField(tempData, "Notice", editText);
        haxe.lang.DynamicObject eventInfo = new haxe.lang.DynamicObject();
        Reflect.setField(eventInfo, "EventType", "click");
        Reflect.setField(eventInfo, "EventNode", "TongPanel");
        Reflect.setField(eventInfo, "EventFrom", "UITongInfo");
        Reflect.setField(eventInfo, "EventThingsName", "EditNotice");
        Reflect.setField(eventInfo, "EventParam", tempData);

        // Builds the same event fields as sendMessage but fills EventThingsName and EventParam
        // directly.
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventInfo);
    }
    
    // 动参接收数据
    void tongPageOnMessageCome1(Notification e)
    {
        object dataParam = e.data;
        // Dispatches on EventThingsName. Names other than the five handled here are ignored.
        object thingsName = Reflect.field(dataParam, "EventThingsName");
        
        if (object.Equals(thingsName, "TongInfo"))
        {
            set_tang_info(Reflect.field(dataParam, "EventParam"));
        }
        else if (object.Equals(thingsName, "NoticeInfo"))
        {
            set_notice_info(Reflect.field(dataParam, "EventParam"));
        }
        else if (object.Equals(thingsName, "MemberInfo"))
        {
            set_member_info((haxe.lang.DynamicObject)Reflect.field(dataParam, "EventParam"));
            // Posted only after the list has been rebuilt, so the screen mask opens onto the
            // finished rows.
            NotificationCenter.DefaultCenter().PostNotification(this, "mask_screen_set_all_shield_open", "Tong_Main_Page1_set_Show_Area");
        }
        else if (object.Equals(thingsName, "PersonalInfo"))
        {
            // The record goes to page 5 first, and then the same object is applied locally.
            NotificationCenter.DefaultCenter().PostNotification(this, "tong_page5_accept_set_self_info", Reflect.field(dataParam, "EventParam"));
            set_self_info(Reflect.field(dataParam, "EventParam"));
        }
        else if (object.Equals(thingsName, "Show"))
        {
            // Posted on this page's own channel, which this class also observes, so it runs the
            // type-1 reset below.
            Msger.PostNotification(this, "tongPageAutoFixCameraSet", 1);
            Msger.PostNotification(this, "onTipTypeBtnClicked", 1);
        }
    }
    
    // 采用屏幕归位函数进行数据显示区域的复位
    private void tongPageAutoFixCameraSet(Notification e)
    {
        // Unboxing cast: posting anything other than a boxed int here throws InvalidCastException.
        int tongPageAutoFixCameraSetType = (int)e.data;
        
        if (tongPageAutoFixCameraSetType == 1)
        {
            Viewer.transform.localPosition = new Vector3(0,0,0);
            set_fix_screen_init(Viewer.Self_Info_T);
        }
        else if (5 == tongPageAutoFixCameraSetType)
        {
            // Type 5 moves the page off to (-1000,-1000) like the default case, but still resets
            // the self-info auto-fix.
            Viewer.transform.localPosition = new Vector3(-1000,-1000,0);
            set_fix_screen_init(Viewer.Self_Info_T);
        }
        else
        {
            Viewer.transform.localPosition = new Vector3(-1000,-1000,0);
            
            // In the default case the auto-fix reset is skipped and only the self-info block's
            // local x is zeroed.
            int setX = 0;
            Vector3 nowPos = Viewer.Self_Info_T.transform.localPosition;
            nowPos.x = setX;
            Viewer.Self_Info_T.transform.localPosition = nowPos;
        }
    }
    
    // 使用屏幕归位函数进行 自己信息显示区域 归位
    private void set_fix_screen_init(GameObject _trans)
    {
        // Looked up by type name. Self_Info_T must carry an AutoFixScreen component.
        AutoFixScreen afs = (AutoFixScreen)_trans.GetComponent("AutoFixScreen");
        afs.set_location_autoIsFalse();
    }
    
    // 设置联盟中玩家自己的信息
    private void set_self_info(object _data)
    {
        // Each field is cast or unboxed to a fixed type. A record with a missing or differently
        // typed field throws before any text is written.
        haxe.lang.DynamicObject data = (haxe.lang.DynamicObject)_data;
        
        //联盟相关 数据初始化 为后续做准备
        string nameStr = (string)Reflect.field(data, "Name");
        string dutyStr = (string)Reflect.field(data, "Ocupation");
        int dutyInt = (int)Reflect.field(data, "OcupationInt");
        string levelStr = Reflect.field(data, "Level").ToString();
        string exploitStr = Reflect.field(data, "AllDevote").ToString();
        string todayExploitStr = Reflect.field(data, "TodayDevote").ToString();
        string salaryStr = (string)Reflect.field(data, "Salary");
        bool salaryStatus = (bool)Reflect.field(data, "SalaryStatus");
        bool noticeBtnStatus = (bool)Reflect.field(data, "NoticeBtnStatus");
        
        // NoticeBtnStatus, not the duty number, drives the static leader flag and the recruit,
        // notice and leave-button layout below. The duty number drives only the disband controls.
        if (noticeBtnStatus)
        {
            IsTongLeader = true;     
        }
        else
        {
            IsTongLeader = false;
        }
        
        // 以下数据获得后 对相应的数据输出
        Viewer.HashMap["roleName"].text.text = ColorFont.getColorText("#00b800", nameStr);
        Viewer.HashMap["roleDuty"].text.text = dutyStr;
        Viewer.HashMap["roleLevel"].text.text = levelStr.ToString();
        Viewer.HashMap["roleExploit"].text.text = exploitStr.ToString();
        Viewer.HashMap["roleTodayExploit"].text.text = todayExploitStr;
        
        Viewer.HashMap["roleSalary"].text.text = ColorFont.getColorText("#b5b5b5", salaryStr);
        
        if (salaryStatus)
        {
            Viewer.GetSalaryText.text = ColorFont.getColorText("#ffff03", "领取佣金");
            Viewer.GetSalaryText_bg.text = ColorFont.getColorText("#401003", "领取佣金");
            Viewer.GetSalaryBtn.GetComponent<Renderer>().enabled = true;
        }
        else
        {
            Viewer.GetSalaryText.text = ColorFont.getColorText("#ffffff", "领取佣金");
            Viewer.GetSalaryText_bg.text = ColorFont.getColorText("#401003", "领取佣金");
            Viewer.GetSalaryBtn.GetComponent<Renderer>().enabled = false;
        }
        // 最终联盟数据获得后 1、如果较长的时候 数据发送在相应位置  2、如果较长的时候 退出联盟按钮 消失 招录下属按钮出现 编辑公告按钮出现      
        NowPlayerIsLeader = false;
        // Because of the nested check, only duty 1 sets the flag. Values 2 and 3 pass the outer
        // test but leave it false.
        if (dutyInt < 4)
        {
            if (dutyInt == 1)
            {
                NowPlayerIsLeader = true;
            }
        }

        if (noticeBtnStatus)
        {
            int setZ = 10;
            Vector3 nowPos = Viewer.InviteSendNoticeBtn.localPosition;
            nowPos.z = setZ;
            // Leader path: the recruit button is placed at local z 10 and labelled.
            Viewer.InviteSendNoticeBtn.localPosition = nowPos;
            
            Viewer.InviteSendNoticeBtnText.text = ColorFont.getColorText("#ffff03", "招募成员");
            Viewer.InviteSendNoticeBtnText_bg.text = ColorFont.getColorText("#401003", "招募成员");
            
            c_EditText = new C_EditText();
            // 是盟主 编辑公告的时候 会采用编辑功能 将数据写入
            c_EditText.Build(Msger, Viewer.EditNoticeBtn.gameObject, transform);
            // Enables editing of the notice button with a 90-character limit, the same length
            // onEditTextDone trims to.
            c_EditText.setEnabled(true, 90);
            
            Viewer.LeaveTongBtn.GetComponent<Renderer>().enabled =false;
            Viewer.LeaveTongBtnText.GetComponent<Renderer>().enabled =false;
            
        }
        else
        {
            // Non-leader path: the recruit button goes to world z -1100 and its labels are
            // cleared. The leave button's renderers are turned back on.
            int setZ1 = -1100;
            Vector3 nowPos = Viewer.InviteSendNoticeBtn.position;
            nowPos.z = setZ1;
            Viewer.InviteSendNoticeBtn.position = nowPos;
            
            Viewer.InviteSendNoticeBtnText.text = "";
            Viewer.InviteSendNoticeBtnText_bg.text = "";
            
            Viewer.LeaveTongBtn.GetComponent<Renderer>().enabled =true;
            Viewer.LeaveTongBtnText.GetComponent<Renderer>().enabled =true;
        }

        // Refreshed here and again after every member list, so whichever message arrives last
        // decides the final state.
        tong_delete_btn_show_hide();
    }
    
    // 联盟解散
    private void tong_delete_btn_show_hide()
    {
        if (NowPlayerIsLeader)
        {
            Viewer.DeleteTongBtn.GetComponent<Renderer>().enabled = true;
            // Restores the world z captured in init; only the main disband button's depth is
            // restored here.
            float setZss = DeleteTongBtnPosZ;
            Vector3 nowPos = Viewer.DeleteTongBtn.transform.position;
            nowPos.z = setZss;
            Viewer.DeleteTongBtn.transform.position = nowPos;
            
            // 只有联盟盟主本身 或者联盟内仅仅是一个人的时候 可以显示解散联盟的按钮
            if (TongMemberNumIsOne)
            {
                Viewer.DeleteTongBtn.GetComponent<Renderer>().enabled = true;
                Viewer.DeleteTongLockBtn.GetComponent<Renderer>().enabled = false;
                Viewer.DeleteTongBtnText.text = ColorFont.getColorText("#ffffff", "解散联盟");
                Viewer.DeleteTongBtnText_bg.text = ColorFont.getColorText("#401003", "解散联盟");
                
            }
            else
            {
                Viewer.DeleteTongBtn.GetComponent<Renderer>().enabled = false;
                Viewer.DeleteTongLockBtn.GetComponent<Renderer>().enabled = true;
                Viewer.DeleteTongBtnText.text = ColorFont.getColorText("#ffffff", "解散联盟");
                Viewer.DeleteTongBtnText_bg.text = ColorFont.getColorText("#401003", "解散联盟");
                    
            }
        }
        else
        {
            // Non-leaders get both disband buttons moved to world z -1100 and the label cleared.
            int setZss = -1100;
            Vector3 nowPos = Viewer.DeleteTongBtn.position;
            nowPos.z = setZss;
            Viewer.DeleteTongBtn.position = nowPos;
            
            int setZsss = -1100;
            Vector3 nowPoss = Viewer.DeleteTongLockBtn.position;
            nowPoss.z = setZsss;
            Viewer.DeleteTongLockBtn.position = nowPoss;
            
            Viewer.DeleteTongBtnText.text = "";
            Viewer.DeleteTongBtnText_bg.text = "";
        }
    }
    
    // 设置联盟信息 公告功能
    private void set_notice_info(object _data)
    {
        string _data_1 = _data.ToString();
        
        TextWarp tw = (TextWarp)Viewer.TongNotice.GetComponent("TextWarp");
        TextMesh tm = (TextMesh)Viewer.TongNotice.GetComponent("TextMesh");
        // TextWarp gets the raw notice in or_text, and fomat_text then lays it out on the notice
        // TextMesh.
        tw.or_text = _data_1.ToString();
        
        tw.fomat_text();
    }
    
    // 设置联盟信息
    private void set_tang_info(object _data)
    {
        haxe.lang.DynamicObject data = (haxe.lang.DynamicObject)_data;
        
        // Id and Camp are read as ints, while Nums and Exp arrive as preformatted strings and are
        // shown as they are.
        int tangId = (int)Reflect.field(data, "Id");
        string tangName = (string)Reflect.field(data, "Name");
        string tangLead = (string)Reflect.field(data, "Owner");
        string memberNums = (string)Reflect.field(data, "Nums");
        string exp = (string)Reflect.field(data, "Exp");
        int tangLevel = (int)Reflect.field(data, "Level");
        int camp = (int)Reflect.field(data, "Camp");
        
       
        Viewer.HashMap["tong_name"].text.text = ColorFont.getColorText("#ff0000", tangName);
        Viewer.HashMap["tong_leader_name"].text.text = ColorFont.getColorText("#00ff00", tangLead);
        Viewer.HashMap["tong_member_num"].text.text = memberNums;
        
        Viewer.HashMap["tong_level"].text.text = tangLevel.ToString();
       
        Viewer.HashMap["tong_exp"].text.text = exp;
        
    }
    
    // 编辑公告
    private void editNotice()
    {
        // The broadcast is only considered while the recruit button's renderer is enabled.
        if (Viewer.InviteSendNoticeBtn.GetComponent<Renderer>().enabled)
        {
            // Sends only if more than 60 s have passed. For example, last at 100 s and a click at
            // 150 s gives 50, so the tip is shown and nothing is sent.
            if ((Time.time - InviteSendNoticeLastTime) > 60)
            {
                sendMessage(null, "TongInviteNotice");
                // Truncated to whole seconds, so the next allowed time can fall up to a second
                // earlier.
                InviteSendNoticeLastTime = (int)Time.time;
            }
            else
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>您一分钟内只能招募一次，请稍后再试!");
            }
            
        }
    }
    
    // 发送相应的事件
    private void sendMessage(object _eventParam, string _thingsName)
    {
        haxe.lang.DynamicObject eventInfo = new haxe.lang.DynamicObject();
        Reflect.setField(eventInfo, "EventType", "click");
        Reflect.setField(eventInfo, "EventNode", "TongPanel");
        Reflect.setField(eventInfo, "EventFrom", "UITongInfo");
        Reflect.setField(eventInfo, "EventThingsName", _thingsName);
        // EventParam may be null, as the salary and recruit calls pass.
        Reflect.setField(eventInfo, "EventParam", _eventParam);
        
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", eventInfo);
    }
    
    // 建立成员信息  每页的加载信息都由此函数 完成
    private void set_member_info(haxe.lang.DynamicObject _data)
    {
        //初始化之前 将之前的信息内容去除
        clear_member_info();
        
        // 然后 做结构数据 继续添加 信息
        // 获得成员成员数量， 成员成员信息
        order_member_info(Reflect.field(_data, "Vos"), (int)Reflect.field(_data, "Size"));
    }
    
    // 清除当前页面内容
    private void clear_member_info()
    {
        // Resets PageDrag using the old row count before the rows are destroyed. order_member_info
        // resets it again with the new page count.
        PageDrag pggDrag = (PageDrag)Viewer.DragObj.GetComponent("PageDrag");
        int pageTotalNum = MemberInfoArr.Count;
        pggDrag.init_page_info(pageTotalNum, 1, MemberInfoPageDis);
        
        // The count is taken before the loop, and index 0 is removed each pass, so every stored
        // row is destroyed once and the list ends empty.
        for (; pageTotalNum > 0; pageTotalNum--)
        {
            C_TongPageMemberInfo cTPMI = MemberInfoArr[0] as C_TongPageMemberInfo;
             
           // 销毁当前消息内容
            cTPMI.Destroy();
            MemberInfoArr.RemoveAt(0);
        }
    }
    // 联盟信息 按照成员名称 排序 返回成员点位  添加入“拖拽页面”
    private void order_member_info(object member_info_arr,int TotalNum )
    {
        // Page count is ceil(TotalNum / 7) computed in floats. For example, 15 members give 15/7 ≈
        // 2.14, so 3 pages; 7 give 1; 0 gives 0.
        int pageTotalNum = (int)Mathf.Ceil(UnityScript.Lang.UnityBuiltins.parseFloat(TotalNum.ToString()) / UnityScript.Lang.UnityBuiltins.parseFloat(EachPageInfoNum.ToString()));
        
        PageDrag pggDrag = (PageDrag)Viewer.DragObj.GetComponent("PageDrag");
        pggDrag.init_page_info(pageTotalNum, 1, MemberInfoPageDis);
        
        int nowPointNum = 0;
        
        // 获得相应位置点
        Vector3 memberInfoStartPoint = Viewer.MemberInfoStartPoint.transform.localPosition;
        // The world position is used, and only its y changes per row. The local copy is not used
        // later.
        Vector3 memberInfoStartPointPos = Viewer.MemberInfoStartPoint.transform.position;

       // 此处 根据传过来的各个联盟成员的相应位置 每个位置设置一个list 点属性的 每个成员信息存放
        for (; nowPointNum < TotalNum; nowPointNum++)
        {
            // TotalNum comes from the message's "Size", so it sets how many entries of "Vos" are
            // read.
            haxe.lang.DynamicObject tempMemberInfo = (haxe.lang.DynamicObject)HxArray.getChildByIndex((Array)member_info_arr, nowPointNum);
            
            C_TongPageMemberInfo cTPMI = new C_TongPageMemberInfo();
            cTPMI.Build(Msger, Viewer.DragObj, transform);
            // Each row is built under DragObj at the current running position, so dragging that
            // object scrolls every row together.
            cTPMI.FormMemberInfo(tempMemberInfo, memberInfoStartPointPos, Viewer.DragObj);
            MemberInfoArr.Add(cTPMI);
             
            // Rows keep stacking in world y with no break between pages. Row n sits at start y +
            // 0.4·n, so row 7 (the first of page two) is 2.8 above the start, one page on.
            memberInfoStartPointPos.y += MemberInfoEachDis;
        }
        
        // Recorded after the rows are built, and the disband controls are refreshed right away
        // with it.
        if (TotalNum == 1)
        {
            TongMemberNumIsOne = true;
        }
        else
        {
            TongMemberNumIsOne = false;
        }
        tong_delete_btn_show_hide();
    }
    
    // 联盟成员操作面板显示在箭头位置
    void memberInfoShow(Notification e)
    {
        // e.data must be a boxed Vector3, the position the row passed for its arrow.
        Vector3 tempVector3 = (Vector3)e.data;
      
        // Depends on set_self_info having run. Before that the static flag keeps its last value,
        // which starts as false.
        if (IsTongLeader)
        {
            Viewer.LeaderMenuObj.transform.position = tempVector3;
        }
        else
        {
            Viewer.MenuObj.transform.position = tempVector3;
        }
    }
}
