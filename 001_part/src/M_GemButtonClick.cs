/*
 * Handles clicks and sell-mode display for one gem button in the bag or circle view. initSet reads
 * the gem's id from the shared info record, and for bag buttons it hooks the BgBox drag helper so
 * clicks reach on_button_click. A click on a filled slot posts a RightClick event to
 * main_on_event, then a SetGemSelectState notification carrying the id. Each listening instance
 * compares that id with its own and shows its SelectBg only on a match, so the highlight follows
 * the last click. On_HxGemSell, SetSellState and SetSellBtnInit all end in SetSellBtnState, which
 * sets sell mode and the GemBar and GemOK renderers.
 */
using System;
using UnityEngine;
using haxe.lang;
using Boo.Lang.Runtime;

[Serializable]
public class M_GemButtonClick : UnityEngine.MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    private int m_gemColourID = new int();
    bool isBag = true;
    private string m_gemNum;
    /// <summary>
    /// -1 marks an empty slot, and on_button_click ignores any negative id.
    /// </summary>
    private int m_gemID = -1;
    bool m_isOnSell = new bool();
    private int index;
    private UnityEngine.Transform m_sellBar;
    private UnityEngine.Transform m_sellOK;
    private UnityEngine.Transform selectBar;
    int CurrentPage = new int();
    bool isCircle = new bool();
    UnityEngine.Transform cut_bg_T;
    bool isSetOK = new bool();
    public bool isShowEmpty = new bool();
    public bool isShowSellStatu = true;
    
    public M_GemButtonClick()
    {
    }
    
    public virtual void Start()
    {
        this.AddEventListeners();
    }
    
    /// <summary>
    /// Handlers are registered by method name, so renaming GetCurrentPageNum, SetSellBtnInit,
    /// On_HxGemSell, SetSellState or SetGemSelectState stops delivery. The GemBar and GemOK
    /// transforms cached here are read by SetSellBtnState and SelectSellState, so those must not
    /// run before Start.
    /// </summary>
    public virtual void AddEventListeners()
    {
        this.Msger.AddObserver((object)this, "GetCurrentPageNum");
        this.Msger.AddObserver((object)this, "SetSellBtnInit");
        this.m_sellBar = ((UnityEngine.Transform)this.Viewer.HashMap["GemBar"].GameObj.transform);
        this.m_sellOK = ((UnityEngine.Transform)this.Viewer.HashMap["GemOK"].GameObj.transform);
        {
            GuiButtonWithEvent temp = (GuiButtonWithEvent)this.Viewer.HashMap["BgBox"].Button;
            string method = "on_release";
            temp.AddObserver((object)this, method);
        }
        NotificationCenter.DefaultCenter().AddObserver((object)this, "On_HxGemSell");
        NotificationCenter.DefaultCenter().AddObserver((object)this, "SetSellState");
        NotificationCenter.DefaultCenter().AddObserver((object)this, "SetGemSelectState");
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
    
    public virtual void sendSellState(bool state)
    {
    }
    
    /// <summary>
    /// Flips GemOK only when selectIndex equals index and sell mode is on, so repeated clicks turn
    /// it on and off in turn.
    /// </summary>
    private void SelectSellState(int selectIndex)
    {
        if (selectIndex == this.index && this.m_isOnSell)
        {
            {
                UnityEngine.Renderer _var_Renderer = (UnityEngine.Renderer)((Component)this.m_sellOK).renderer;
                _var_Renderer.enabled = !_var_Renderer.enabled;
            }
        }
    }
    
    /// <summary>
    /// Gives obj to the ButtonMove on BgBox as the drag target and subscribes on_button_click by
    /// name. initSet calls this only for bag buttons.
    /// </summary>
    private void setBtnInfo(GameObject obj)
    {
        ButtonMove temp = (ButtonMove)this.Viewer.HashMap["BgBox"].GameObj.GetComponent("ButtonMove");
        string method = "on_button_click";
        temp.set_drag_back(obj);
        temp.set_back_can_drag(true);
        temp.AddObserver(this, method);
    }
    
    public virtual void on_button_click(Notification e)
    {
        if (this.m_gemID >= 0)
        {
            if (this.isShowSellStatu)
            {
                string ThingName = "RightClick";
                sendClickEventData(ThingName);
                {
                    this.SelectSellState(this.index);
                    // Posted after the click event to every SetGemSelectState observer, including
                    // this instance.
                    NotificationCenter.DefaultCenter().PostNotification((object)this, "SetGemSelectState", (object)(this.m_gemID));
                }
            }
            else
            {
                ((UnityEngine.Renderer)((Component)this.m_sellBar).renderer).enabled = false;
            }
        }
    }
    
    /// <summary>
    /// The param carries this gem's id and a fixed page of 0. CurrentPage is not sent here.
    /// </summary>
    public virtual void sendClickEventData(string ThingName)
    {
        DynamicObject info = new DynamicObject();
        DynamicObject param = new DynamicObject();
        Reflect.setField((object)param, "Index", (object)(this.m_gemID));
        Reflect.setField((object)param, "CurPage", (object)(0));
        Reflect.setField((object)info, "EventType", (object)("click"));
        Reflect.setField((object)info, "EventNode", (object)("GemPanel"));
        Reflect.setField((object)info, "EventFrom", (object)("UIGemPanel"));
        Reflect.setField((object)info, "EventThingsName", (object)(ThingName));
        Reflect.setField((object)info, "EventParam", (object)(param));
        NotificationCenter.DefaultCenter().PostNotification((object)this, "main_on_event", (object)(info));
    }
    
    /// <summary>
    /// Only -1 sets isShowEmpty. Other negative ids leave it false but are still ignored by clicks.
    /// </summary>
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
    
    /// <summary>
    /// e.data must unbox to an int.
    /// </summary>
    public virtual void GetCurrentPageNum(Notification e)
    {
        this.CurrentPage = ((int)RuntimeServices.UnboxInt32(e.data));
    }
    
    /// <summary>
    /// Always hides GemOK and resets isShowSellStatu to true first. After that, e alone drives
    /// m_isOnSell and GemBar. For example, Hide gives m_isOnSell false and a hidden bar.
    /// </summary>
    public virtual void SetSellBtnState(bool e)
    {
        {
            UnityEngine.Renderer _var_Renderer = (UnityEngine.Renderer)((Component)this.m_sellOK).renderer;
            _var_Renderer.enabled = false;
        }
        this.isShowSellStatu = true;
        if (e)
        {
            this.m_isOnSell = true;
            {
                UnityEngine.Renderer _var_Renderer = (UnityEngine.Renderer)((Component)this.m_sellBar).renderer;
                _var_Renderer.enabled = true;
            }
        }
        else
        {
            this.m_isOnSell = false;
            {
                UnityEngine.Renderer _var_Renderer = (UnityEngine.Renderer)((Component)this.m_sellBar).renderer;
                _var_Renderer.enabled = false;
            }
        }
    }
    
    public virtual void SetSellBtnInit(Notification e)
    {
        this.SetSellBtnState(((bool)RuntimeServices.UnboxBoolean(e.data)));
    }
    
    /// <summary>
    /// This index is the parameter, not the field, which stays unchanged. It picks the entry of
    /// info's Gems whose Index field becomes the gem id. Bag false marks a circle button and skips
    /// the drag setup.
    /// </summary>
    public virtual void initSet(int index, bool Bag, UnityEngine.Transform parentObj, DynamicObject info)
    {
        object Gems = Reflect.@field((object)info, "Gems");
        object gemInfo = HxArray.getChildByIndex(((Array)RuntimeServices.Coerce(Gems, typeof(Array))), index);
        int gemID = RuntimeServices.UnboxInt32(Reflect.@field(gemInfo, "Index"));
        setGemID(gemID);
        this.isBag = Bag;
        this.isCircle = !Bag;
        if (this.isBag)
        {
            this.setBtnInfo(((Component)parentObj).gameObject);
        }
    }
    
    /// <summary>
    /// SetSellBtnState sets isShowSellStatu back to true, so after this call it is true whatever
    /// the data. The data decides only m_isOnSell and GemBar.
    /// </summary>
    public virtual void SetSellState(Notification e)
    {
        this.isShowSellStatu = ((bool)RuntimeServices.UnboxBoolean(e.data));
        this.SetSellBtnState(this.isShowSellStatu);
    }
    
    public virtual void SetGemSelectState(Notification e)
    {
        GameObject selectBg = this.Viewer.HashMap["SelectBg"].GameObj;
        // The boxed id is compared with the posted value. Instances whose id matches show
        // SelectBg, and all others hide it.
        if (RuntimeServices.EqualityOperator(((object)(this.m_gemID)), e.data))
        {
            {
                UnityEngine.Renderer _var_Renderer = (UnityEngine.Renderer)((UnityEngine.GameObject)selectBg).renderer;
                _var_Renderer.enabled = true;
            }
        }
        else
        {
            {
                UnityEngine.Renderer _var_Renderer = (UnityEngine.Renderer)((UnityEngine.GameObject)selectBg).renderer;
                _var_Renderer.enabled = false;
            }
        }
    }
}
