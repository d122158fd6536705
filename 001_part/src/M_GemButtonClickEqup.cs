/*
 * Handles clicks for a gem button in the equip view. It stores the current page from the Msger
 * page notification, and a sell flag set by On_HxGemSell or SetSellState. A BgBox release on a
 * filled slot posts a CenterClick event to main_on_event, with the gem id and that page, only
 * while the flag is false. Unlike the bag button, it draws no sell bar or selection marker.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[Serializable]
public class M_GemButtonClickEqup : UnityEngine.MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    private int m_gemColourID = new int();
    bool isBag = true;
    private string m_gemNum;
    private int m_gemID = -1;
    bool m_isOnSell = new bool();
    private int index;
    private UnityEngine.Transform selectBar;
    int CurrentPage = new int();
    bool isCircle = new bool();
    UnityEngine.Transform cut_bg_T;
    bool isSetOK = new bool();
    public bool isShowEmpty = new bool();
    /// <summary>
    /// Defaults to false, so releases send CenterClick until a Show event or a true SetSellState
    /// arrives.
    /// </summary>
    public bool isShowSellStatu;
    
    public M_GemButtonClickEqup()
    {
    }
    
    public virtual void Start()
    {
        this.AddEventListeners();
    }
    
    /// <summary>
    /// on_release and the notification handlers are registered by method name, so renaming them
    /// stops delivery.
    /// </summary>
    public virtual void AddEventListeners()
    {
        this.Msger.AddObserver((object)this, "GetCurrentPageNum");
        {
            GuiButtonWithEvent temp = (GuiButtonWithEvent)this.Viewer.HashMap["BgBox"].Button;
            string method = "on_release";
            temp.AddObserver((object)this, method);
        }
        NotificationCenter.DefaultCenter().AddObserver((object)this, "On_HxGemSell");
        NotificationCenter.DefaultCenter().AddObserver((object)this, "SetSellState");
        NotificationCenter.DefaultCenter().AddObserver((object)this, "SetSellState");
    }
    
    public virtual void On_HxGemSell(Notification e)
    {
        object EventThingsName = ((object)Reflect.@field((object)e.data, "EventThingsName"));
        string s1;
        if (!(EventThingsName is string))
        {
            s1 = ((string)RuntimeServices.Coerce(EventThingsName, typeof(string)));
        }
        else
        {
            s1 = (string)EventThingsName;
        }
        string s2 = s1;
        if (s2 == "Show")
        {
            this.SetSellBtnState(true);
        }
        else
        {
            if (s2 == "Hide")
            {
                this.SetSellBtnState(false);
            }
            else
            {
                if (s2 == "SellSelect")
                {
                    object EventParam = ((object)Reflect.@field((object)e.data, "EventParam"));
                }
            }
        }
    }
    
    private void SelectSellState(int selectIndex)
    {
        if (selectIndex == this.index && this.m_isOnSell)
        {
        }
    }
    
    /// <summary>
    /// Negative ids do nothing. With a filled slot, the event goes out only while sell status is
    /// off, for example after Hide. After Show, a release posts nothing.
    /// </summary>
    public virtual void on_release()
    {
        if (this.m_gemID >= 0)
        {
            if (!this.isShowSellStatu)
            {
                string ThingName = null;
                ThingName = "CenterClick";
                sendClickEventData(ThingName);
            }
            this.SelectSellState(this.index);
        }
    }
    
    public virtual void sendClickEventData(string ThingName)
    {
        DynamicObject info = new DynamicObject();
        DynamicObject param = new DynamicObject();
        Reflect.setField((object)param, "Index", (object)(this.m_gemID));
        // The page from the last GetCurrentPageNum notification, or 0 before any arrives.
        Reflect.setField((object)param, "CurPage", (object)(this.CurrentPage));
        Reflect.setField((object)info, "EventType", (object)("click"));
        Reflect.setField((object)info, "EventNode", (object)("GemPanel"));
        Reflect.setField((object)info, "EventFrom", (object)("UIGemPanel"));
        Reflect.setField((object)info, "EventThingsName", (object)(ThingName));
        Reflect.setField((object)info, "EventParam", (object)(param));
        NotificationCenter.DefaultCenter().PostNotification((object)this, "main_on_event", (object)(info));
    }
    
    public virtual void setGemID(int ID)
    {
        this.m_gemID = ID;
        if (this.m_gemID == -1)
        {
            this.isShowEmpty = true;
        }
        else
        {
            this.isShowEmpty = false;
        }
    }
    
    public virtual void setGemColourID(int colourID)
    {
        this.m_gemColourID = colourID;
    }
    
    public virtual void setGemNum(string gemID)
    {
        this.m_gemNum = gemID;
    }
    
    public virtual void GetCurrentPageNum(Notification e)
    {
        this.CurrentPage = ((int)RuntimeServices.UnboxInt32(e.data));
    }
    
    /// <summary>
    /// Stores e directly, so both isShowSellStatu and m_isOnSell equal e afterwards. For example,
    /// Show makes both true.
    /// </summary>
    public virtual void SetSellBtnState(bool e)
    {
        this.isShowSellStatu = e;
        if (e)
        {
            this.m_isOnSell = true;
        }
        else
        {
            this.m_isOnSell = false;
        }
    }
    
    /// <summary>
    /// index is used as the gem id with no lookup, so passing -1 marks the slot empty. isCircle is
    /// always the opposite of Bag.
    /// </summary>
    public virtual void initSet(int index, bool Bag, UnityEngine.Transform parentObj)
    {
        setGemID(index);
        this.isBag = Bag;
        this.isCircle = !Bag;
    }
    
    public virtual void SetSellState(Notification e)
    {
        this.isShowSellStatu = ((bool)RuntimeServices.UnboxBoolean(e.data));
        this.SetSellBtnState(this.isShowSellStatu);
    }
}
