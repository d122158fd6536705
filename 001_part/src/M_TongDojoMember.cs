/*
 * Shows one member row in a dojo help panel. DojoMemberInfoInit must run before clicks work,
 * because it registers both draggable buttons and fills in name, progress, status and id.
 * on_button_click turns a give-help click into "Help" and a request click into "RequireHelp". The
 * static LastHelpTime holds one 30-second cooldown that every row shares.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;


[Serializable]
public class M_TongDojoMember : MonoBehaviour
{
    
    public V_TongDojoMember Viewer;
    public NotificationCenter Msger;
    private int id;
    private bool requireBtnCanClick;
    [NonSerialized]
    public static float LastHelpTime = -30f;

    public M_TongDojoMember()
    {
        this.requireBtnCanClick = true;
    }

    public void Start()
    {
        this.init();
        this.AddEventListeners();
    }

    /// <summary>
    /// Empty here: the button observers are registered in DojoMemberInfoInit.
    /// </summary>
    public void AddEventListeners()
    {
    }

    private void init()
    {
    }

    private void on_button_click(Notification e)
    {
        DynamicObject _param = null;
        if (RuntimeServices.EqualityOperator(this.Viewer.GiveHelpBtnMove.gameObject, e.data))
        {
            _param = new DynamicObject();
            Reflect.setField(_param, "MemberId", this.id);
            this.sendMessage(_param, "Help");
        }
        else if (RuntimeServices.EqualityOperator(this.Viewer.RequireHelpBtnMove.gameObject, e.data) && this.requireBtnCanClick)
        {
            // Request clicks count only while requireBtnCanClick is true. Example: after a request
            // at time 100, a click at 120 gives 20 < 30 and shows a tip, while a click at 131
            // sends the request.
            if ((Time.time - LastHelpTime) < 30f)
            {
                NotificationCenter.DefaultCenter().PostNotification(this, "system_tip_show_text", "<s:0.042><c:ffff00>30秒后才能再次邀请");
            }
            else
            {
                _param = new DynamicObject();
                Reflect.setField(_param, "MemberId", this.id);
                this.sendMessage(_param, "RequireHelp");
                // The timestamp is updated only after a request is actually sent, so rejected
                // clicks do not extend the cooldown.
                LastHelpTime = Time.time;
            }
        }
    }

    private void sendMessage(object _param, string _eventThingsName)
    {
        DynamicObject message = new DynamicObject();
        Reflect.setField(message, "EventType", "click");
        Reflect.setField(message, "EventNode", "TongPanel");
        Reflect.setField(message, "EventFrom", "UIDoJo");
        Reflect.setField(message, "EventThingsName", _eventThingsName);
        Reflect.setField(message, "EventParam", _param);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", message);
    }

    public void DojoMemberInfoInit(DynamicObject _data, UnityEngine.GameObject _dragObj, bool require_help_btn_light)
    {
        // Both buttons drag the given object and register on_button_click. Each call of this
        // method registers them again.
        this.Viewer.GiveHelpBtnMove.set_drag_back(_dragObj);
        this.Viewer.GiveHelpBtnMove.set_back_can_drag(true);
        this.Viewer.GiveHelpBtnMove.AddObserver(this, "on_button_click");
        this.Viewer.RequireHelpBtnMove.set_drag_back(_dragObj);
        this.Viewer.RequireHelpBtnMove.set_back_can_drag(true);
        this.Viewer.RequireHelpBtnMove.AddObserver(this, "on_button_click");
        object nameValue = Reflect.@field(_data, "Name");
        if (!(nameValue is string))
        {
            nameValue = RuntimeServices.Coerce(nameValue, typeof(string));
        }
        string name = (string) nameValue;
        int progress = RuntimeServices.UnboxInt32(Reflect.@field(_data, "Progress"));
        // Progress is capped at 20, so a value of 25 is shown as "20".
        if (20 < progress)
        {
            progress = 20;
        }
        bool isOnline = RuntimeServices.UnboxBoolean(Reflect.@field(_data, "IsOnline"));
        int status = RuntimeServices.UnboxInt32(Reflect.@field(_data, "Status"));
        this.id = RuntimeServices.UnboxInt32(Reflect.@field(_data, "Id"));
        this.Viewer.MemberNameText.text = name;
        this.Viewer.MemberProgressText.text = progress.ToString();
        string stateInfo = string.Empty;
        bool canGiveHelp = false;
        // Status -4, -3, -2 and -1 each set a label and block giving help. Any other value, such
        // as 0, 5 or -7, leaves the label empty and shows the give-help button.
        if (status == -4)
        {
            stateInfo = "不在线";
        }
        else if (status == -3)
        {
            stateInfo = "已助威";
        }
        else if (status == -2)
        {
            stateInfo = "已通关";
        }
        else if (status == -1)
        {
            stateInfo = "助威已满";
        }
        else
        {
            canGiveHelp = true;
        }
        this.Viewer.MemberStateInfo.text = stateInfo;
        if (canGiveHelp)
        {
            // The shown state sets local z to -0.5. The hidden state below sets world z to -1100
            // instead.
            float shownZ = -0.5f;
            UnityEngine.Vector3 localPosition = this.Viewer.HashMap["btn_give_help"].GameObj.transform.localPosition;
            localPosition.z = shownZ;
            this.Viewer.HashMap["btn_give_help"].GameObj.transform.localPosition = localPosition;
            this.Viewer.HashMap["btn_give_help"].text.text = ColorFont.getColorText("#2f7800", "为TA援助");
        }
        else
        {
            int hiddenZ = -1100;
            UnityEngine.Vector3 position = this.Viewer.HashMap["btn_give_help"].GameObj.transform.position;
            position.z = hiddenZ;
            this.Viewer.HashMap["btn_give_help"].GameObj.transform.position = position;
            this.Viewer.HashMap["btn_give_help"].text.text = string.Empty;
        }
        // The request button is lit only when the caller allows it and the member is online.
        if (!require_help_btn_light)
        {
            this.setRequireBtnState(false);
        }
        else
        {
            this.setRequireBtnState(isOnline);
        }
    }

    private void setRequireBtnState(bool _state)
    {
        // This flag also gates request clicks in on_button_click, so a dimmed button ignores
        // clicks.
        this.requireBtnCanClick = _state;
        if (_state)
        {
            int shownZ = 1;
            UnityEngine.Vector3 localPosition = this.Viewer.HashMap["btn_require_help"].GameObj.transform.localPosition;
            localPosition.z = shownZ;
            this.Viewer.HashMap["btn_require_help"].GameObj.transform.localPosition = localPosition;
            this.Viewer.HashMap["btn_require_help"].text.text = ColorFont.getColorText("#2f7800", "请求援助");
        }
        else
        {
            int hiddenZ = -1100;
            UnityEngine.Vector3 position = this.Viewer.HashMap["btn_require_help"].GameObj.transform.position;
            position.z = hiddenZ;
            this.Viewer.HashMap["btn_require_help"].GameObj.transform.position = position;
            // Even when moved away, the button's text is set in grey rather than cleared.
            this.Viewer.HashMap["btn_require_help"].text.text = ColorFont.getColorText("#e5e5e5", "请求援助");
        }
    }

    public void SetPosition(UnityEngine.Vector3 _pos)
    {
        this.Viewer.transform.position = _pos;
    }
}
