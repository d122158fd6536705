/*
 * Runs a player info panel in Unity. It fills text meshes and bar sprites from a dynamic data
 * object, opens and closes buy popups by moving them on or off screen, and reports clicks as
 * "main_on_event" notifications on the default NotificationCenter. Start calls AddEventListeners,
 * which subscribes to button releases, to the global page message and to popup messages on Msger,
 * then announces "CreatePerfabDone". Incoming page messages are routed by their EventThingsName
 * field. The three show flags, set by checkbox messages on Msger, decide later behaviour.
 * HealthShow and StaminaShow choose between opening a popup and posting the purchase at once, and
 * HpShow picks the package type sent when an HP purchase is confirmed.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;

[Serializable]
public class M_SettingAddTip : MonoBehaviour
{
    /// <summary>
    /// Its HashMap is looked up by fixed keys such as "HpBtn", "BuyHp" and "ShowPos". Each entry
    /// supplies the Button, GameObj or text used here, so every key used in this class must exist
    /// or the lookup fails.
    /// </summary>
    public ViewBase Viewer;
    
    /// <summary>
    /// Local channel for popup traffic. The popups' confirm, cancel and checkbox messages arrive
    /// here, and the Set_*Page and Set_VipTip data are posted here.
    /// </summary>
    public NotificationCenter Msger;
    
    /// <summary>
    /// False by default. While false, a health request opens the BuyHealth popup; once set true by
    /// Set_HealthCheckBox, requests skip the popup and post "BuyHealth" directly.
    /// </summary>
    private bool HealthShow;
    
    /// <summary>
    /// Same rule as HealthShow, for the BuyStamina popup and the "BuyStamina" event.
    /// </summary>
    private bool StaminaShow;
    
    /// <summary>
    /// Bar sprite width at 100 percent. setengineBarState multiplies it by the fill ratio.
    /// </summary>
    private double engineBarWidth;
    
    /// <summary>
    /// Bar localScale.x at 100 percent, also multiplied by the fill ratio.
    /// </summary>
    private double engineBarScaleX;
    
    /// <summary>
    /// Starts true, so Set_HPOK sends PackageType 0 until a Set_PHRightBox message turns it false.
    /// </summary>
    private bool HpShow;
    
    public M_SettingAddTip()
    {
        engineBarWidth = 294;
        engineBarScaleX = 2.46879F;
        HpShow = true;
    }

    public virtual void  Awake()
    {
    }

    public virtual void  Start()
    {
        // Registration happens in Start rather than Awake, so it runs after Awake and uses the
        // Viewer and Msger references assigned in the scene.
        AddEventListeners();
    }

    public virtual void  AddEventListeners()
    {
        // The three bars' buttons all report to on_release. That method tells them apart by
        // comparing the notification data with each button's GameObj.
        Viewer.HashMap["HealthBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["HpBtn"].Button.AddObserver(this, "on_release");
        Viewer.HashMap["StaminaBtn"].Button.AddObserver(this, "on_release");
        // The page-message observer is added before "CreatePerfabDone" is posted, so it is already
        // listening when that announcement goes out.
        NotificationCenter.DefaultCenter().AddObserver(this, "setting_page_on_message_come1");
        NotificationCenter.DefaultCenter().PostNotification(this, "CreatePerfabDone");
        // Each name registered here matches a public method below that takes a Notification.
        Msger.AddObserver(this, "Set_OK");
        Msger.AddObserver(this, "Set_Cancel");
        Msger.AddObserver(this, "Set_PHRightBox");
        Msger.AddObserver(this, "Set_StaminaCheckBox");
        Msger.AddObserver(this, "Set_HealthCheckBox");
        Msger.AddObserver(this, "Set_HPOK");
    }

    /// <summary>
    /// Turns a bar-button release into a request event named InitHp, InitHealth or InitStamina. If
    /// the sender matches none of the three buttons, the event is still posted, but with no
    /// EventThingsName field.
    /// </summary>
    public virtual void  on_release(Notification e)
    {
        haxe.lang.DynamicObject Evt = new haxe.lang.DynamicObject();
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["HpBtn"].GameObj))
            Reflect.setField(Evt, "EventThingsName", "InitHp");
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["HealthBtn"].GameObj))
            Reflect.setField(Evt, "EventThingsName", "InitHealth");
        if (RuntimeServices.EqualityOperator(e.data, Viewer.HashMap["StaminaBtn"].GameObj))
            Reflect.setField(Evt, "EventThingsName", "InitStamina");
        Reflect.setField(Evt, "EventFrom", "UIPersonInfo");
        Reflect.setField(Evt, "EventParam", null);
        Reflect.setField(Evt, "EventType", "click");
        Reflect.setField(Evt, "EventNode", "SettingPage");
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", Evt);
    }

    /// <summary>
    /// Dispatches the global page message on its EventThingsName. "Init" refreshes the whole panel,
    /// and the three Init* names handle buy requests. "Show" calls an empty method, and any other
    /// name does nothing.
    /// </summary>
    public virtual void  setting_page_on_message_come1(Notification e)
    {
        object m_message = e.data;
        object EventThingsName = Reflect.field(m_message, "EventThingsName");
        if (RuntimeServices.EqualityOperator(EventThingsName, "Init"))
        {
            // EventParam is coerced to a DynamicObject before it is passed on, so each handler
            // receives the typed payload.
            player_detail_info_page_init_msg_come((haxe.lang.DynamicObject) RuntimeServices.Coerce(Reflect.field(m_message, "EventParam"), typeof(haxe.lang.DynamicObject)));
        }
        else
        {
            if (RuntimeServices.EqualityOperator(EventThingsName, "Show"))
            {
                setting_small_page_show(1);
            }
            else
            {
                if (RuntimeServices.EqualityOperator(EventThingsName, "InitHp"))
                {
                    player_detail_info_buy_hp_on_message_come((haxe.lang.DynamicObject) RuntimeServices.Coerce(Reflect.field(m_message, "EventParam"), typeof(haxe.lang.DynamicObject)));
                }
                else
                {
                    if (RuntimeServices.EqualityOperator(EventThingsName, "InitStamina"))
                    {
                        player_detail_info_buy_stamina_on_message_come((haxe.lang.DynamicObject) RuntimeServices.Coerce(Reflect.field(m_message, "EventParam"), typeof(haxe.lang.DynamicObject)));
                    }
                    else
                    {
                        if (RuntimeServices.EqualityOperator(EventThingsName, "InitHealth"))
                        {
                            player_detail_info_buy_health_on_message_come((haxe.lang.DynamicObject) RuntimeServices.Coerce(Reflect.field(m_message, "EventParam"), typeof(haxe.lang.DynamicObject)));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Opens the health popup unless HealthShow is true. To open it, the method raises ClickLayer
    /// to 2, moves BuyHealth to the ShowPos marker, and hands the payload to the popup through
    /// Msger.
    /// </summary>
    public virtual void  player_detail_info_buy_health_on_message_come(haxe.lang.DynamicObject _v)
    {
        if (!HealthShow)
        {
            ClickLayer.NowClickLayer = 2;
            Viewer.HashMap["BuyHealth"].GameObj.transform.localPosition = Viewer.HashMap["ShowPos"].GameObj.transform.localPosition;
            Msger.PostNotification(this, "Set_HealthPage", _v);
        }
        else
        {
            // With the popup suppressed, the purchase is reported straight away under the popup's
            // key name.
            Set_Yes("BuyHealth");
        }
    }

    public virtual void  player_detail_info_buy_stamina_on_message_come(haxe.lang.DynamicObject _v)
    {
        if (!StaminaShow)
        {
            ClickLayer.NowClickLayer = 2;
            Viewer.HashMap["BuyStamina"].GameObj.transform.localPosition = Viewer.HashMap["ShowPos"].GameObj.transform.localPosition;
            Msger.PostNotification(this, "Set_StaminaPage", _v);
        }
        else
        {
            Set_Yes("BuyStamina");
        }
    }

    /// <summary>
    /// Unlike health and stamina, the HP popup is always opened. HpShow only affects the package
    /// type chosen later in Set_HPOK.
    /// </summary>
    public virtual void  player_detail_info_buy_hp_on_message_come(haxe.lang.DynamicObject _v)
    {
        ClickLayer.NowClickLayer = 2;
        Viewer.HashMap["BuyHp"].GameObj.transform.localPosition = Viewer.HashMap["ShowPos"].GameObj.transform.localPosition;
        Msger.PostNotification(this, "Set_HpPage", _v);
    }

    /// <summary>
    /// Has no body, so a "Show" message has no visible effect.
    /// </summary>
    public virtual void  setting_small_page_show(int e)
    {
    }

    /// <summary>
    /// Refreshes every panel field from one payload. Each stat is shown as "value/max" text and as
    /// a bar. For example, Hp 30 and MaxHp 120 display "30/120" and fill the bar to 0.25.
    /// </summary>
    public virtual void  player_detail_info_page_init_msg_come(haxe.lang.DynamicObject _v)
    {
        haxe.lang.DynamicObject o = _v;
        // The VIP sprites are updated first; the VIP tip text follows later through Msger.
        set_vip_value(RuntimeServices.UnboxInt32(Reflect.field(o, "VIP_Level")));
        ((TextMesh) Viewer.HashMap["HpValue"].GameObj.GetComponent("TextMesh")).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(Reflect.field(o, "Hp"), "/"), Reflect.field(o, "MaxHp"));
        setengineBarState(Viewer.HashMap["HpBmp"].GameObj, RuntimeServices.UnboxDouble(Reflect.field(o, "Hp")), RuntimeServices.UnboxDouble(Reflect.field(o, "MaxHp")));
        ((TextMesh) Viewer.HashMap["HealthValue"].GameObj.GetComponent("TextMesh")).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(Reflect.field(o, "Health"), "/"), Reflect.field(o, "MaxHealth"));
        setengineBarState(Viewer.HashMap["HealthBmp"].GameObj, RuntimeServices.UnboxDouble(Reflect.field(o, "Health")), RuntimeServices.UnboxDouble(Reflect.field(o, "MaxHealth")));
        ((TextMesh) Viewer.HashMap["StaminaValue"].GameObj.GetComponent("TextMesh")).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(Reflect.field(o, "Stamina"), "/"), Reflect.field(o, "MaxStamina"));
        setengineBarState(Viewer.HashMap["StaminaBmp"].GameObj, RuntimeServices.UnboxDouble(Reflect.field(o, "Stamina")), RuntimeServices.UnboxDouble(Reflect.field(o, "MaxStamina")));
        ((TextMesh) Viewer.HashMap["ExpValue"].GameObj.GetComponent("TextMesh")).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(Reflect.field(o, "Exp"), "/"), Reflect.field(o, "MaxExp"));
        setengineBarState(Viewer.HashMap["ExpBmp"].GameObj, RuntimeServices.UnboxDouble(Reflect.field(o, "Exp")), RuntimeServices.UnboxDouble(Reflect.field(o, "MaxExp")));
        ((TextMesh) Viewer.HashMap["Profession"].GameObj.GetComponent("TextMesh")).text = (string) RuntimeServices.Coerce(Reflect.field(o, "Profession"), typeof(string));
        ((TextMesh) Viewer.HashMap["Name"].GameObj.GetComponent("TextMesh")).text = (string) RuntimeServices.Coerce(Reflect.field(o, "Name"), typeof(string));
        string str = (string) RuntimeServices.Coerce(Reflect.field(o, "Color"), typeof(string));
        Msger.PostNotification(this, "Set_VipTip", Reflect.field(o, "VipTip"));
        // Color is read again here and converted by ColorFont into the Qualification text.
        Viewer.HashMap["Qualification"].text.text = ColorFont.getChineseColorText((string) RuntimeServices.Coerce(Reflect.field(o, "Color"), typeof(string)));
        // Adding string.Empty turns the boxed Level value into its text form.
        Viewer.HashMap["Level"].text.text = RuntimeServices.op_Addition(Reflect.field(o, "Level"), string.Empty);
        The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = ((The_2D_Tile_Sprite_MeshUV) Viewer.HashMap["HeadBmp"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV"));
        // HeadBmp is a nested object whose X and Y fields become the head sprite's coordinates.
        // set_mesh_uv then applies them.
        the_2D_Tile_Sprite_MeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(o, "HeadBmp"), "X"));
        the_2D_Tile_Sprite_MeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(o, "HeadBmp"), "Y"));
        the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
    }

    /// <summary>
    /// Confirms a popup. The notification data is the popup's HashMap key, such as "BuyHealth". The
    /// popup is parked at (-1000,-1000), ClickLayer drops back to 1, and the same key is posted as
    /// EventThingsName.
    /// </summary>
    public virtual void  Set_OK(Notification e)
    {
        ClickLayer.NowClickLayer = 1;
        Viewer.HashMap[(string) RuntimeServices.Coerce(e.data, typeof(string))].GameObj.transform.localPosition = new Vector3(-1000, -1000, 0);
        haxe.lang.DynamicObject o = new haxe.lang.DynamicObject();
        Reflect.setField(o, "EventType", "click");
        Reflect.setField(o, "EventNode", "SettingPage");
        Reflect.setField(o, "EventFrom", "UIPersonInfo");
        Reflect.setField(o, "EventThingsName", e.data);
        Reflect.setField(o, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", o);
    }

    /// <summary>
    /// Closes the popup named by the data, the same way as Set_OK, but posts no event.
    /// </summary>
    public virtual void  Set_Cancel(Notification e)
    {
        ClickLayer.NowClickLayer = 1;
        Viewer.HashMap[(string) RuntimeServices.Coerce(e.data, typeof(string))].GameObj.transform.localPosition = new Vector3(-1000, -1000, 0);
    }

    public virtual void  Set_PHRightBox(Notification e)
    {
        // The data must be a boxed bool, or the unboxing fails.
        HpShow = RuntimeServices.UnboxBoolean(e.data);
    }

    public virtual void  Set_StaminaCheckBox(Notification e)
    {
        StaminaShow = RuntimeServices.UnboxBoolean(e.data);
    }

    public virtual void  Set_HealthCheckBox(Notification e)
    {
        HealthShow = RuntimeServices.UnboxBoolean(e.data);
    }

    /// <summary>
    /// Sizes a bar to the ratio _val/_max, capped at 1. The test is written as !(per &lt;= 1), so
    /// NaN (0/0) and Infinity (x/0) also become 1. Ratios below zero are not clamped. For example,
    /// 60/120 gives 0.5, which sets scale.x to 1.234395 and SpriteWidth to 147.
    /// </summary>
    public virtual void  setengineBarState(GameObject Obj, double _val, double _max)
    {
        double per = _val / _max;
        if (!(per <= 1))
            per = 1;
        The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV;
        double localScaleX = per * engineBarScaleX;
        Vector3 scale = Obj.transform.localScale;
        float x;
        // localScale returns a copy, so x is changed on the copy and the whole vector is assigned
        // back in the next step.
        scale.x = x = (float) localScaleX;
        Vector3 newScale;
        Obj.transform.localScale = newScale = scale;
        the_2D_Tile_Sprite_MeshUV = ((The_2D_Tile_Sprite_MeshUV) Obj.GetComponent("The_2D_Tile_Sprite_MeshUV"));
        // The width is set alongside the scale so the sprite is sized to the same fraction as the
        // scale.
        the_2D_Tile_Sprite_MeshUV.SpriteWidth = (float) (per * engineBarWidth);
    }

    /// <summary>
    /// Posts a click event whose EventThingsName is the given key and whose EventParam is null. The
    /// buy handlers use it when their popup is suppressed.
    /// </summary>
    public virtual void  Set_Yes(string str)
    {
        haxe.lang.DynamicObject o = new haxe.lang.DynamicObject();
        Reflect.setField(o, "EventType", "click");
        Reflect.setField(o, "EventNode", "SettingPage");
        Reflect.setField(o, "EventFrom", "UIPersonInfo");
        Reflect.setField(o, "EventThingsName", str);
        Reflect.setField(o, "EventParam", null);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", o);
    }

    /// <summary>
    /// Confirms the HP popup. The data is taken as the package count, and the popup is always
    /// "BuyHp". Unlike Set_OK, the event carries an EventParam object with PackageType and
    /// PackageNum.
    /// </summary>
    public virtual void  Set_HPOK(Notification e)
    {
        ClickLayer.NowClickLayer = 1;
        Viewer.HashMap["BuyHp"].GameObj.transform.localPosition = new Vector3(-1000, -1000, 0);
        haxe.lang.DynamicObject o = new haxe.lang.DynamicObject();
        haxe.lang.DynamicObject constructor = new haxe.lang.DynamicObject();
        int PackageType;
        PackageType = default(int);
        // HpShow true maps to PackageType 0 and false maps to 1.
        if (HpShow)
            PackageType = 0;
        else
            PackageType = 1;
        Reflect.setField(constructor, "PackageType", PackageType);
        Reflect.setField(constructor, "PackageNum", e.data);
        Reflect.setField(o, "EventType", "click");
        Reflect.setField(o, "EventNode", "SettingPage");
        Reflect.setField(o, "EventFrom", "UIPersonInfo");
        Reflect.setField(o, "EventThingsName", "BuyHp");
        Reflect.setField(o, "EventParam", constructor);
        NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", o);
    }

    /// <summary>
    /// Chooses the VipLevel sprite's coordinates for levels 1 to 10. Only level 0 also sets the
    /// VipTitle sprite. For any other value neither sprite's coordinates change, but both still run
    /// set_mesh_uv with whatever coordinates they already had.
    /// </summary>
    public virtual void  set_vip_value(int _v)
    {
        The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV = null;
        The_2D_Tile_Sprite_MeshUV the_2D_Tile_Sprite_MeshUV2 = null;
        the_2D_Tile_Sprite_MeshUV = ((The_2D_Tile_Sprite_MeshUV) Viewer.HashMap["VipLevel"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV"));
        the_2D_Tile_Sprite_MeshUV2 = ((The_2D_Tile_Sprite_MeshUV) Viewer.HashMap["VipTitle"].GameObj.GetComponent("The_2D_Tile_Sprite_MeshUV"));
        int vipLevel = _v;
        if (vipLevel == 1)
        {
            the_2D_Tile_Sprite_MeshUV.SpriteX = 164;
            the_2D_Tile_Sprite_MeshUV.SpriteY = 606;
        }
        else
        {
            if (vipLevel == 2)
            {
                the_2D_Tile_Sprite_MeshUV.SpriteX = 218;
                the_2D_Tile_Sprite_MeshUV.SpriteY = 605;
            }
            else
            {
                if (vipLevel == 3)
                {
                    the_2D_Tile_Sprite_MeshUV.SpriteX = 271;
                    the_2D_Tile_Sprite_MeshUV.SpriteY = 605;
                }
                else
                {
                    if (vipLevel == 4)
                    {
                        the_2D_Tile_Sprite_MeshUV.SpriteX = 324;
                        the_2D_Tile_Sprite_MeshUV.SpriteY = 605;
                    }
                    else
                    {
                        if (vipLevel == 5)
                        {
                            the_2D_Tile_Sprite_MeshUV.SpriteX = 112;
                            the_2D_Tile_Sprite_MeshUV.SpriteY = 629;
                        }
                        else
                        {
                            if (vipLevel == 6)
                            {
                                the_2D_Tile_Sprite_MeshUV.SpriteX = 165;
                                the_2D_Tile_Sprite_MeshUV.SpriteY = 629;
                            }
                            else
                            {
                                if (vipLevel == 7)
                                {
                                    the_2D_Tile_Sprite_MeshUV.SpriteX = 217;
                                    the_2D_Tile_Sprite_MeshUV.SpriteY = 629;
                                }
                                else
                                {
                                    if (vipLevel == 8)
                                    {
                                        the_2D_Tile_Sprite_MeshUV.SpriteX = 271;
                                        the_2D_Tile_Sprite_MeshUV.SpriteY = 630;
                                    }
                                    else
                                    {
                                        if (vipLevel == 9)
                                        {
                                            the_2D_Tile_Sprite_MeshUV.SpriteX = 324;
                                            the_2D_Tile_Sprite_MeshUV.SpriteY = 629;
                                        }
                                        else
                                        {
                                            if (vipLevel == 10)
                                            {
                                                the_2D_Tile_Sprite_MeshUV.SpriteX = 111;
                                                the_2D_Tile_Sprite_MeshUV.SpriteY = 653;
                                            }
                                            else
                                            {
                                                // Level 0 is tested last. It is the only branch that
                                                // changes VipTitle.
                                                if (vipLevel == 0)
                                                {
                                                    the_2D_Tile_Sprite_MeshUV2.SpriteX = 0;
                                                    the_2D_Tile_Sprite_MeshUV2.SpriteY = 601;
                                                    the_2D_Tile_Sprite_MeshUV.SpriteX = 112;
                                                    the_2D_Tile_Sprite_MeshUV.SpriteY = 605;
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
        }
        // Both sprites are refreshed after every call, whichever branch ran.
        the_2D_Tile_Sprite_MeshUV2.set_mesh_uv();
        the_2D_Tile_Sprite_MeshUV.set_mesh_uv();
    }

    /// <summary>
    /// Has no body, so calling it has no effect. The observers registered in AddEventListeners are
    /// not removed here.
    /// </summary>
    public virtual void  Setting_Destroy()
    {
    }
}
