/*
 * Drives a chat panel whose buttons send requests out as "main_on_event" messages and whose
 * replies come back through hx_chat_page_message. Start lays out the scroll area from two anchor
 * points, hands its ends to Viewer.Slip, builds the receiver name and message input fields and
 * posts "CreatePerfabDone". A Get_Chat_Content reply stores currentChannel, destroys the item
 * controllers held in chatControlList through cleanData and builds new ones in creatChatInfo.
 * currentChannel also decides which sends on_release lets through. Friends panel, private chat and
 * icon click menu traffic runs through Msger notifications handled by the last methods.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
public class M_ChatPage : MonoBehaviour
{
    public V_ChatPage Viewer;
    public NotificationCenter Msger;
    /// <summary>
    /// Owns every C_ChatPage_Item built by creatChatInfo until cleanData destroys them and swaps in
    /// an empty list.
    /// </summary>
    private UnityScript.Lang.Array chatControlList;
    private C_Friends friendsControl;
    /// <summary>
    /// Last channel code, set from a Get_Chat_Content reply or by Private_Chat; it holds the codes
    /// on_release sends: 1, 2, 3, 4, -1 and 5 for the world, camp, gang, whisper, system and
    /// friends buttons.
    /// </summary>
    private int currentChannel;
    private C_ClickMenu clickMenu;
    public virtual void  Start (){
        M_ChatPage chw = this;
        chw.addEventListener ();
        chatControlList = new UnityScript.Lang.Array ();
        {
            // The x and y of StartPoint and EndPoint are offset from UpPos and DownPos first,
            // because Show_Area is then placed just below StartPoint and scaled to EndPoint y
            // minus StartPoint y. With StartPoint at y 2 and EndPoint at y -1, the y scale becomes
            // -3.
            float startX = Viewer.UpPos.position.x + 0.1075733f;
            Vector3 startPos = Viewer.StartPoint.position;
            startPos.x = startX;
            Viewer.StartPoint.position = startPos;
        }
        {
            float endX = Viewer.DownPos.position.x - 0.889025f;
            Vector3 endPos = Viewer.EndPoint.position;
            endPos.x = endX;
            Viewer.EndPoint.position = endPos;
        }
        {
            float startY = Viewer.UpPos.position.y + 0.9480115f;
            Vector3 startPos = Viewer.StartPoint.position;
            startPos.y = startY;
            Viewer.StartPoint.position = startPos;
        }
        {
            float endY = Viewer.DownPos.position.y - 0.625735f;
            Vector3 endPos = Viewer.EndPoint.position;
            endPos.y = endY;
            Viewer.EndPoint.position = endPos;
        }
        {
            float areaY = Viewer.StartPoint.position.y - 0.0761919f;
            Vector3 areaPos = Viewer.Show_Area.position;
            areaPos.y = areaY;
            Viewer.Show_Area.position = areaPos;
        }
        {
            float areaHeight = Viewer.EndPoint.position.y - Viewer.StartPoint.position.y;
            Vector3 areaScale = Viewer.Show_Area.localScale;
            areaScale.y = areaHeight;
            Viewer.Show_Area.localScale = areaScale;
        }
        // Slip takes local positions, so this call must follow the world-position moves above.
        Viewer.Slip.setStartEndPos (Viewer.StartPoint.localPosition, Viewer.EndPoint.localPosition);
        // The indicator's renderer mirrors SHUserInfo.IsOnlyChat; on_release flips the flag and
        // the renderer together.
        Viewer.HashMap["OnlyChatInfo"].GameObj.renderer.enabled = SHUserInfo.IsOnlyChat;
        // One variable is reused for both controls: the name field gets 10 as setEnabled's second
        // argument and the message field gets 50.
        C_EditText inputControl = null;
        inputControl = new C_EditText ();
        inputControl.Build (Msger, Viewer.HashMap["InputNameText"].GameObj, this.transform);
        inputControl.setEnabled (true, 10);
        inputControl = new C_EditText ();
        inputControl.Build (Msger, Viewer.HashMap["InputText"].GameObj, this.transform);
        inputControl.setEnabled (true, 50);
        // Posted through a coroutine after all setup above, so listeners see a fully laid-out
        // panel.
        StartCoroutine_Auto (NotificationCenter.DefaultCenter ().AsynPostNotification (this, "CreatePerfabDone", null));
    }
    
    /// <summary>
    /// Every Viewer button reports to on_release, which tells them apart by the pressed GameObject
    /// in e.data; server-side replies arrive on the default center, and panel-to-panel messages
    /// arrive on Msger.
    /// </summary>
    private void  addEventListener (){
        NotificationCenter.DefaultCenter ().AddObserver (this, "hx_chat_page_message");
        Viewer.HideBtn.AddObserver (this, "on_release");
        Viewer.WolrdBtn.AddObserver (this, "on_release");
        Viewer.CampBtn.AddObserver (this, "on_release");
        Viewer.GangBtn.AddObserver (this, "on_release");
        Viewer.WhisperBtn.AddObserver (this, "on_release");
        Viewer.SystemBtn.AddObserver (this, "on_release");
        Viewer.FriendsBtn.AddObserver (this, "on_release");
        Viewer.SendBtn.AddObserver (this, "on_release");
        Viewer.InputNameCancelBtn.AddObserver (this, "on_release");
        Viewer.HashMap["OnlyChatInfo"].Button.AddObserver (this, "on_release");
        Viewer.HashMap["InputNameText"].Button.AddObserver (this, "on_release");
        Msger.AddObserver (this, "Close_Friends");
        Msger.AddObserver (this, "Private_Chat");
        Msger.AddObserver (this, "IconClick");
        Msger.AddObserver (this, "ClickMenu_Click");
    }
    
    /// <summary>
    /// Dispatches on EventThingsName; EventParam is coerced to a dynamic object up front for every
    /// branch. "Hide" drops the click layer to 0 and asks for this control and the equipment check
    /// to be destroyed, and "Show" raises the click layer to 1.
    /// </summary>
    public virtual void  hx_chat_page_message (Notification e){
        M_ChatPage me = this;
        haxe.lang.DynamicObject chatInfo = null;
        object eventParam = Reflect.field (e.data, "EventParam");
        if (!(eventParam is haxe.lang.DynamicObject)) {
            eventParam = RuntimeServices.Coerce (eventParam, typeof (haxe.lang.DynamicObject));
        }
        chatInfo = (haxe.lang.DynamicObject) eventParam;
        object thingsName = Reflect.field (e.data, "EventThingsName");
        if (RuntimeServices.EqualityOperator (thingsName, "Hide")) {
            ClickLayer.NowClickLayer = 0;
            StartCoroutine_Auto (NotificationCenter.DefaultCenter ().AsynPostNotification (this, "On_Destory_Control", "C_ChatPage"));
            NotificationCenter.DefaultCenter ().PostNotification (this, "On_CheckEquip_Destroy", WIN_ID.ChatPage);
        } else 
            if (RuntimeServices.EqualityOperator (thingsName, "Show")) {
                ClickLayer.NowClickLayer = 1;
            } else 
                if (RuntimeServices.EqualityOperator (thingsName, "Get_Chat_Content")) {
                    // Order matters: the channel is stored, old items are destroyed, the label is
                    // set through get_chat_type (which also moves Effect), and only then are the
                    // new items built. Channel 4 then goes on to the whisper receiver handling.
                    currentChannel = RuntimeServices.UnboxInt32 (Reflect.field (chatInfo, "Channel"));
                    cleanData ();
                    Viewer.ChannelText.text = ColorFont.getColorText ("#00ffff", get_chat_type (currentChannel));
                    me.creatChatInfo (Reflect.field (chatInfo, "Content"));
                    if (currentChannel == 4) {
                        M_ChatPage me1 = this;
                        object privateInfo = Reflect.field (chatInfo, "PrivateInfo");
                        if (!(privateInfo is haxe.lang.DynamicObject)) {
                            privateInfo = RuntimeServices.Coerce (privateInfo, typeof (haxe.lang.DynamicObject));
                        }
                        me1.showInputNameText ((haxe.lang.DynamicObject) privateInfo);
                    }
                }
                 else 
                    if (RuntimeServices.EqualityOperator (thingsName, "Get_Private_Chat_Player")) {
                        // The chosen player's name becomes both the channel label and the receiver
                        // field text, and the name input closes at click layer 1.
                        object playerName = Reflect.field (chatInfo, "Name");
                        if (!(playerName is string)) {
                            playerName = RuntimeServices.Coerce (playerName, typeof (string));
                        }
                        Viewer.ChannelText.text = ColorFont.getColorText ("#00ffff", (string) playerName);
                        Viewer.HashMap["InputNameText"].text.text = (string) playerName;
                        ClickLayer.NowClickLayer = 1;
                        Viewer.InputName.SetActive (false);
                    }
    }
    
    /// <summary>
    /// A non-empty Receiver replaces the channel label. PrivateChatType "Open" shows the name input
    /// at click layer 2, "Jump" posts WindowId as the return window, and any other type changes
    /// nothing more.
    /// </summary>
    private void  showInputNameText (haxe.lang.DynamicObject _privateInfo){
        object receiver = Reflect.field (_privateInfo, "Receiver");
        if (!(receiver is string)) {
            receiver = RuntimeServices.Coerce (receiver, typeof (string));
        }
        string nowPlayer = (string) receiver;
        object chatType = Reflect.field (_privateInfo, "PrivateChatType");
        if (!(chatType is string)) {
            chatType = RuntimeServices.Coerce (chatType, typeof (string));
        }
        string privateChatType = (string) chatType;
        int returnWindowId = RuntimeServices.UnboxInt32 (Reflect.field (_privateInfo, "WindowId"));
        if (nowPlayer != string.Empty) {
            Viewer.ChannelText.text = ColorFont.getColorText ("#00ffff", nowPlayer);
        }
        if (privateChatType == "Open") {
            ClickLayer.NowClickLayer = 2;
            Viewer.InputName.SetActive (true);
        } else 
            if (privateChatType == "Jump") {
                if (!RuntimeServices.EqualityOperator (returnWindowId, null)) {
                    NotificationCenter.DefaultCenter ().PostNotification (this, "chat_page_set_return_window_id", returnWindowId);
                }
            }
    }
    
    /// <summary>
    /// Each record instantiates Chat_Item_Left under the content object and wraps it in a
    /// C_ChatPage_Item. Its M_ChatPage_Item lays the row out and returns the next start position,
    /// which the next row uses. Afterwards, startPos y minus StartPoint y is the content extent
    /// handed to Slip.
    /// </summary>
    private void  creatChatInfo (object _dataList){
        object dataList = _dataList;
        if (!(dataList is Array)) {
            dataList = RuntimeServices.Coerce (dataList, typeof (Array));
        }
        int len = HxArray.getLength ((Array) dataList);
        haxe.lang.DynamicObject data = null;
        C_ChatPage_Item chatInfo = null;
        M_ChatPage_Item scriptChatInfo = null;
        GameObject obj = null;
        Vector3 startPos = Viewer.StartPoint.position;
        float endPosX = Viewer.EndPoint.position.x;
        for (int i = 0; i < len; i++) {
            // The list is re-read from _dataList and coerced again on every pass, and each item is
            // coerced to a dynamic object before use.
            object list = _dataList;
            if (!(list is Array)) {
                list = RuntimeServices.Coerce (list, typeof (Array));
            }
            object item = HxArray.getChildByIndex ((Array) list, i);
            if (!(item is haxe.lang.DynamicObject)) {
                item = RuntimeServices.Coerce (item, typeof (haxe.lang.DynamicObject));
            }
            data = (haxe.lang.DynamicObject) item;
            obj = (GameObject) UnityEngine.Object.Instantiate (Viewer.Chat_Item_Left);
            obj.transform.parent = Viewer.ChatListTextContent.transform;
            chatInfo = new C_ChatPage_Item ();
            chatInfo.Build (Msger, obj);
            scriptChatInfo = chatInfo.modeler.GetComponent<M_ChatPage_Item> ();
            // Feeding each returned position into the next call stacks the rows in list order.
            startPos = scriptChatInfo.SetChatInfo (data, obj, startPos, endPosX, Viewer.HeadMaterial);
            chatControlList.push (chatInfo);
        }
        float contentWidth = startPos.y - Viewer.StartPoint.position.y;
        Viewer.Slip.set_end_edge_pos_dis (new Vector3 (0f, contentWidth, 0f));
        // Visible span minus content extent: a span of -3 with content -5 gives 2, so no back
        // offset is set, while a span of -3 with content -1 gives -2, which is passed to Slip.
        float backOffset = Viewer.EndPoint.position.y - Viewer.StartPoint.position.y - contentWidth;
        if (!(backOffset >= 0)) {
            Viewer.Slip.set_slip_back_offset (backOffset);
        }
        NotificationCenter.DefaultCenter ().PostNotification (this, "mask_screen_set_all_shield_open", "Chat_Show_Area");
    }
    
    /// <summary>
    /// Moves the content object's y back to StartPoint before destroying each controller, so a new
    /// list starts at the top; on an empty list only this reset happens.
    /// </summary>
    public virtual void  cleanData (){
        Vector3 newPos = Viewer.StartPoint.position;
        Vector3 contentPos = Viewer.ChatListTextContent.transform.position;
        contentPos.y = newPos.y;
        Viewer.ChatListTextContent.transform.position = contentPos;
        C_ChatPage_Item chatInfo = null;
        for (int i = 0; i < this.chatControlList.length; i++) {
            object item = chatControlList[i];
            if (!(item is C_ChatPage_Item)) {
                item = RuntimeServices.Coerce (item, typeof (C_ChatPage_Item));
            }
            chatInfo = (C_ChatPage_Item) item;
            chatInfo.Destroy ();
        }
        this.chatControlList = new UnityScript.Lang.Array ();
    }
    
    /// <summary>
    /// Maps a channel code to its display name and moves Effect onto the matching button, nudged by
    /// -0.1 x, -0.06 y and +1 z. Code 1 and any unlisted code keep the world button and its default
    /// name.
    /// </summary>
    public virtual string  get_chat_type (int _type){
        Vector3 effectPos = Viewer.WolrdBtn.transform.position;
        string showName = "世界";
        switch (_type) {
            case 3:
                {
                    effectPos = Viewer.GangBtn.transform.position;
                    showName = "联盟";
                    break;
                }
            case -1:
                {
                    effectPos = Viewer.SystemBtn.transform.position;
                    showName = "系统";
                    break;
                }
            case 2:
                {
                    effectPos = Viewer.CampBtn.transform.position;
                    showName = "阵营";
                    break;
                }
            case 4:
                {
                    effectPos = Viewer.WhisperBtn.transform.position;
                    showName = "私聊";
                    break;
                }
            case 5:
                {
                    effectPos = Viewer.FriendsBtn.transform.position;
                    showName = "我的好友";
                    break;
                }
            case 1:
                {
                    break;
                }
        }
        effectPos.x = effectPos.x - 0.1f;
        effectPos.y = effectPos.y - 0.06f;
        effectPos.z = effectPos.z + 1;
        Viewer.Effect.position = effectPos;
        return showName;
    }
    
    public virtual void  on_release (Notification e){
        // EventParam starts as null; the matching branch below fills in EventThingsName and, for
        // channel buttons, the channel code.
        haxe.lang.DynamicObject sendData = new haxe.lang.DynamicObject ();
        Reflect.setField (sendData, "EventType", "click");
        Reflect.setField (sendData, "EventNode", "Chat_Page");
        Reflect.setField (sendData, "EventFrom", "UIChat_Page");
        Reflect.setField (sendData, "EventParam", null);
        object target = e.data;
        if (RuntimeServices.EqualityOperator (target, Viewer.HideBtn.gameObject)) {
            Reflect.setField (sendData, "EventThingsName", "Hide");
        } else 
            if (RuntimeServices.EqualityOperator (target, Viewer.WolrdBtn.gameObject)) {
                Reflect.setField (sendData, "EventThingsName", "Get_Chat_Content");
                Reflect.setField (sendData, "EventParam", 1);
            } else 
                if (RuntimeServices.EqualityOperator (target, Viewer.CampBtn.gameObject)) {
                    Reflect.setField (sendData, "EventThingsName", "Get_Chat_Content");
                    Reflect.setField (sendData, "EventParam", 2);
                } else 
                    if (RuntimeServices.EqualityOperator (target, Viewer.GangBtn.gameObject)) {
                        Reflect.setField (sendData, "EventThingsName", "Get_Chat_Content");
                        Reflect.setField (sendData, "EventParam", 3);
                    } else 
                        if (RuntimeServices.EqualityOperator (target, Viewer.WhisperBtn.gameObject)) {
                            Reflect.setField (sendData, "EventThingsName", "Get_Chat_Content");
                            Reflect.setField (sendData, "EventParam", 4);
                        } else 
                            if (RuntimeServices.EqualityOperator (target, Viewer.SystemBtn.gameObject)) {
                                Reflect.setField (sendData, "EventThingsName", "Get_Chat_Content");
                                Reflect.setField (sendData, "EventParam", - 1);
                            } else 
                                if (RuntimeServices.EqualityOperator (target, Viewer.FriendsBtn.gameObject)) {
                                    // The friends button also instantiates and initialises the
                                    // friends panel before asking for channel 5 content; the
                                    // controller is kept so Close_Friends can destroy it.
                                    GameObject friendsChatPageObj = (GameObject) UnityEngine.Object.Instantiate (Viewer.Friends);
                                    friendsChatPageObj.transform.parent = Viewer.transform;
                                    friendsControl = new C_Friends ();
                                    friendsControl.Build (Msger, friendsChatPageObj, this.transform);
                                    M_Friends m_friendPanel = friendsControl.modeler.GetComponent<M_Friends> ();
                                    m_friendPanel.Init ();
                                    Reflect.setField (sendData, "EventThingsName", "Get_Chat_Content");
                                    Reflect.setField (sendData, "EventParam", 5);
                                } else 
                                    if (RuntimeServices.EqualityOperator (target, Viewer.SendBtn.gameObject)) {
                                        // Checks run in order: a whisper with an empty receiver,
                                        // the system or friends channel, then an empty message.
                                        // Each posts a tip and returns before any event is sent.
                                        if (currentChannel == 4 && Viewer.HashMap["InputNameText"].text.text == string.Empty) {
                                            NotificationCenter.DefaultCenter ().PostNotification (this, "system_tip_show_text", "<s:0.042><c:ffff00>您必须指定消息的接收者!");
                                            return;
                                        }
                                        if (currentChannel == - 1 || currentChannel == 5) {
                                            NotificationCenter.DefaultCenter ().PostNotification (this, "system_tip_show_text", "<s:0.042><c:ffff00>您不能在这个频道发送消息!");
                                            return;
                                        }
                                        if (Viewer.HashMap["InputText"].text.text == string.Empty) {
                                            NotificationCenter.DefaultCenter ().PostNotification (this, "system_tip_show_text", "<s:0.042><c:ffff00>您不能发送空消息");
                                            return;
                                        }
                                        Reflect.setField (sendData, "EventThingsName", "Send_Chat_Content");
                                        Reflect.setField (sendData, "EventParam", Viewer.HashMap["InputText"].text.text);
                                    } else 
                                        if (RuntimeServices.EqualityOperator (target, Viewer.InputNameCancelBtn.gameObject)) {
                                            // Cancel only closes the name input locally; the event
                                            // posted at the end then carries no EventThingsName,
                                            // as it does for a target that matches no branch.
                                            ClickLayer.NowClickLayer = 1;
                                            Viewer.InputName.SetActive (false);
                                        } else 
                                            if (RuntimeServices.EqualityOperator (target, Viewer.HashMap["InputNameText"].Button.gameObject)) {
                                                Reflect.setField (sendData, "EventThingsName", "Get_Private_Chat_Player");
                                                Reflect.setField (sendData, "EventParam", Viewer.HashMap["InputNameText"].text.text);
                                            } else 
                                                if (RuntimeServices.EqualityOperator (target, Viewer.HashMap["OnlyChatInfo"].Button.gameObject)) {
                                                    Reflect.setField (sendData, "EventThingsName", "ShowChatOnly");
                                                    // Flips the flag, updates the indicator and sends
                                                    // the new value as the parameter.
                                                    SHUserInfo.IsOnlyChat = !SHUserInfo.IsOnlyChat;
                                                    Viewer.HashMap["OnlyChatInfo"].GameObj.renderer.enabled = SHUserInfo.IsOnlyChat;
                                                    Reflect.setField (sendData, "EventParam", SHUserInfo.IsOnlyChat);
                                                }
        // Posted through a coroutine, so the receiver handles the click after this call returns.
        StartCoroutine_Auto (NotificationCenter.DefaultCenter ().AsynPostNotification (this, "main_on_event", sendData));
    }
    
    public virtual void  Close_Friends (Notification e){
        friendsControl.Destroy ();
    }
    
    /// <summary>
    /// e.data holds a Vector3 at index 0 and a second value at index 1, both passed to setMenu for
    /// a four-entry menu. The controller is kept in clickMenu so that ClickMenu_Click can destroy
    /// it.
    /// </summary>
    public virtual void  IconClick (Notification e){
        object data = e.data;
        if (!(data is UnityScript.Lang.Array)) {
            data = RuntimeServices.Coerce (data, typeof (UnityScript.Lang.Array));
        }
        UnityScript.Lang.Array pos = (UnityScript.Lang.Array) data;
        clickMenu = new C_ClickMenu ();
        clickMenu.Build (Msger);
        M_ClickMenu clickMenuScript = clickMenu.modeler.GetComponent<M_ClickMenu> ();
        string[] menuList = new string[] {"查看装备", "加为好友", "私聊", "联盟邀请"};
        clickMenuScript.setMenu (menuList, (Vector3) pos[0], pos[1]);
    }
    
    /// <summary>
    /// Destroys the open menu and forwards the original e.data on Msger as "Chat_ClickMenu".
    /// </summary>
    public virtual void  ClickMenu_Click (Notification e){
        object data = e.data;
        if (!(data is UnityScript.Lang.Array)) {
            data = RuntimeServices.Coerce (data, typeof (UnityScript.Lang.Array));
        }
        UnityScript.Lang.Array clickItem = (UnityScript.Lang.Array) data;
        clickMenu.Destroy ();
        Msger.PostNotification (this, "Chat_ClickMenu", e.data);
    }
    
    /// <summary>
    /// Switches to the whisper channel and moves Effect, discarding the returned name. It then
    /// posts a Get_Private_Chat_Player request at once with e.data as the player; the reply comes
    /// back through hx_chat_page_message.
    /// </summary>
    public virtual void  Private_Chat (Notification e){
        currentChannel = 4;
        this.get_chat_type (4);
        haxe.lang.DynamicObject sendData = new haxe.lang.DynamicObject ();
        Reflect.setField (sendData, "EventType", "click");
        Reflect.setField (sendData, "EventNode", "Chat_Page");
        Reflect.setField (sendData, "EventFrom", "UIChat_Page");
        Reflect.setField (sendData, "EventThingsName", "Get_Private_Chat_Player");
        Reflect.setField (sendData, "EventParam", e.data);
        NotificationCenter.DefaultCenter ().PostNotification (this, "main_on_event", sendData);
    }
}
