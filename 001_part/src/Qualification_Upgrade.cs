/*
 * Fills the quality-upgrade page from a notification's data and adjusts its screen-fixed panels.
 * Awake registers for two notifications and caches the text meshes and sprite components.
 * on_page_info_in then reads the nested event data and writes the stat numbers. It scales the four
 * progress bars and places their labels, shows the model for the gender, and sets item counts,
 * icons and ticks. Last, it broadcasts the same event to child objects as child_event_out.
 * PeopleQualification_page_AutoFixCamera_set waits briefly before adjusting the three fixed
 * panels.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang.Runtime;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class Qualification_Upgrade : MonoBehaviour
{
    private HxMain main;
    public GameObject QualityText;
    public GameObject SuccessRateText;
    public GameObject QualityLvUpItemNumText;
    public GameObject QualityLvUpItemPriceText;
    public GameObject QualityLvUpProtectItemNumText;
    public GameObject QualityTick;
    public GameObject ProtectTick;
    public GameObject role_Male;
    public GameObject role_Female;
    /// <summary>
    /// These caches are filled in Awake, so Awake must have run before on_page_info_in writes any
    /// text or sprite.
    /// </summary>
    private TextMesh QualityTextMesh;
    private TextMesh SuccessRateTextMesh;
    private TextMesh QualityLvUpItemNumTextMesh;
    private TextMesh QualityLvUpItemPriceTextMesh;
    private TextMesh QualityLvUpProtectItemNumTextMesh;
    public GameObject QualityItemBmp;
    public GameObject QualityProtectItemBmp;
    private The_2D_Tile_Sprite_MeshUV QualityItemBmpMeshUV;
    private The_2D_Tile_Sprite_MeshUV QualityProtectItemBmpMeshUV;
    /// <summary>
    /// Seconds the camera-fix coroutine waits before acting; the constructor sets it to 0.008.
    /// </summary>
    private double waitTimer;

    public Qualification_Upgrade()
    {
        this.waitTimer = 0.008f;
    }

    public virtual void Awake()
    {
        // The two strings are the same as the names of the handler methods below, so renaming
        // either side separates them.
        NotificationCenter.DefaultCenter().AddObserver(this, "on_page_info_in");
        NotificationCenter.DefaultCenter().AddObserver(this, "PeopleQualification_page_AutoFixCamera_set");
        // Components are looked up by type name; GetComponent returns null when the object lacks
        // one, and the first text write in on_page_info_in would then fail.
        this.QualityTextMesh = (TextMesh)this.QualityText.GetComponent("TextMesh");
        this.SuccessRateTextMesh = (TextMesh)this.SuccessRateText.GetComponent("TextMesh");
        this.QualityLvUpItemNumTextMesh = (TextMesh)this.QualityLvUpItemNumText.GetComponent("TextMesh");
        this.QualityLvUpItemPriceTextMesh = (TextMesh)this.QualityLvUpItemPriceText.GetComponent("TextMesh");
        this.QualityLvUpProtectItemNumTextMesh = (TextMesh)this.QualityLvUpProtectItemNumText.GetComponent("TextMesh");
        this.QualityItemBmpMeshUV = (The_2D_Tile_Sprite_MeshUV)this.QualityItemBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
        this.QualityProtectItemBmpMeshUV = (The_2D_Tile_Sprite_MeshUV)this.QualityProtectItemBmp.GetComponent("The_2D_Tile_Sprite_MeshUV");
    }

    public virtual void on_page_info_in(Notification e)
    {
        // Only x is set, to 0, and y and z are kept; the Hide handler in
        // Qualification_Upgrade_btn_down_T moves this page back out to x 10.
        Vector3 pagePosition = this.transform.localPosition;
        pagePosition.x = 0;
        this.transform.localPosition = pagePosition;
        object data = e.data;
        // The payload is coerced to a DynamicObject when it arrives as some other type, and the
        // same is done for EventParam below.
        if (!(data is haxe.lang.DynamicObject)) data = RuntimeServices.Coerce(data, typeof(haxe.lang.DynamicObject));
        haxe.lang.DynamicObject eventInfo = (haxe.lang.DynamicObject)data;
        // EventParam carries UserInfo, which holds the stat values and the bar fields. It also
        // carries Gender, Quality, SuccessRate, QualityLvUpItem and QualityLvUpProtectItem, which
        // are read further down.
        object param = Reflect.field(eventInfo, "EventParam");
        if (!(param is haxe.lang.DynamicObject)) param = RuntimeServices.Coerce(param, typeof(haxe.lang.DynamicObject));
        haxe.lang.DynamicObject eventParam = (haxe.lang.DynamicObject)param;
        object userInfo = Reflect.field(eventParam, "UserInfo");
        object multiLength = Reflect.field(userInfo, "MultiLength");
        object healthMulti = Reflect.field(userInfo, "HealthMulti");
        object health = Reflect.field(userInfo, "Health");
        object attackMulti = Reflect.field(userInfo, "AttackMulti");
        object attack = Reflect.field(userInfo, "Attack");
        object armorMulti = Reflect.field(userInfo, "ArmorMulti");
        object armor = Reflect.field(userInfo, "Armor");
        object speedMulti = Reflect.field(userInfo, "SpeedMulti");
        object speed = Reflect.field(userInfo, "Speed");
        object ignore = Reflect.field(userInfo, "Ignore");
        object crit = Reflect.field(userInfo, "Crit");
        object miss = Reflect.field(userInfo, "Miss");
        object accuracy = Reflect.field(userInfo, "Accuracy");
        // Paths are relative to this object; Transform.Find returns null for a missing path, which
        // makes the matching SetObjText call throw.
        UnityEngine.Transform lifeNum = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_buttom/People_Property_Center_Life_Num");
        UnityEngine.Transform attackNum = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_buttom/People_Property_Center_Attack_Num");
        UnityEngine.Transform defenseNum = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_buttom/People_Property_Center_Defense_Num");
        UnityEngine.Transform speedNum = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_buttom/People_Property_Center_Speed_Num");
        UnityEngine.Transform hitNum = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_buttom/People_Property_Center_Hit_Num");
        UnityEngine.Transform dodgeNum = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_buttom/People_Property_Center_Dodge_Num");
        UnityEngine.Transform critNum = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_buttom/People_Property_Center_Crit_Num");
        UnityEngine.Transform wreckNum = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_buttom/People_Property_Center_Wreck_Num");
        // The names do not line up one to one: the hit number shows Accuracy, dodge shows Miss and
        // wreck shows Ignore.
        this.SetObjText(lifeNum, health);
        this.SetObjText(attackNum, attack);
        this.SetObjText(defenseNum, armor);
        this.SetObjText(speedNum, speed);
        this.SetObjText(hitNum, accuracy);
        this.SetObjText(dodgeNum, miss);
        this.SetObjText(critNum, crit);
        this.SetObjText(wreckNum, ignore);

        UnityEngine.Transform lifeBar = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_top/People_Property_Center_Life_Qualification");
        UnityEngine.Transform lifeLabel = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_top/People_Property_Center_Life_Qualification_Label");
        UnityEngine.Transform attackBar = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_top/People_Property_Center_Attack_Qualification");
        UnityEngine.Transform attackLabel = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_top/People_Property_Center_Attack_Qualification_Label");
        UnityEngine.Transform defenseBar = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_top/People_Property_Center_Defense_Qualification");
        UnityEngine.Transform defenseLabel = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_top/People_Property_Center_Defense_Qualification_Label");
        UnityEngine.Transform speedBar = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_top/People_Property_Center_Speed_Qualification");
        UnityEngine.Transform speedLabel = this.transform.Find("Qualification_Upgrade_Left_fix/Qualification_Upgrade_Left_top/People_Property_Center_Speed_Qualification_Label");

        // MultiLength is turned into text and parsed with int.Parse, so a non-numeric value throws
        // a FormatException; the result is the full-length value shared by all four bars.
        object multiLengthText = multiLength;
        if (!(multiLength is string)) multiLengthText = RuntimeServices.Coerce(multiLengthText, typeof(string));
        int maxLength = int.Parse((string)multiLengthText);
        // Each Multi value is unboxed to an int and scaled against maxLength; SetProgress caps it
        // at a full bar.
        this.SetProgress(lifeBar, maxLength, RuntimeServices.UnboxInt32(healthMulti));
        this.SetProgress(attackBar, maxLength, RuntimeServices.UnboxInt32(attackMulti));
        this.SetProgress(defenseBar, maxLength, RuntimeServices.UnboxInt32(armorMulti));
        this.SetProgress(speedBar, maxLength, RuntimeServices.UnboxInt32(speedMulti));

        // The labels show the raw Multi values even when a bar is capped at full length.
        this.SetObjText(lifeLabel, healthMulti);
        this.SetObjText(attackLabel, attackMulti);
        this.SetObjText(defenseLabel, armorMulti);
        this.SetObjText(speedLabel, speedMulti);
        // These calls must come after SetProgress, because each label's x is computed from its
        // bar's new x scale.
        this.SetProgressBarNumPosX(lifeBar, lifeLabel);
        this.SetProgressBarNumPosX(attackBar, attackLabel);
        this.SetProgressBarNumPosX(defenseBar, defenseLabel);
        this.SetProgressBarNumPosX(speedBar, speedLabel);
        // Gender 0 selects the female model and any other value selects the male one. The
        // chosen model is switched on here and the other is switched off.
        int gender = RuntimeServices.UnboxInt32(Reflect.field(eventParam, "Gender"));
        // The chosen model takes only rolePoint's y; its own x and z stay as they were.
        UnityEngine.Transform rolePoint = this.transform.Find("role/rolePoint");
        if (gender == 0)
        {
            this.role_Male.active = false;
            this.role_Female.active = true;
            float femaleY = rolePoint.localPosition.y;
            Vector3 femalePosition = role_Female.transform.localPosition;
            femalePosition.y = femaleY;
            this.role_Female.transform.localPosition = femalePosition;
        }
        else
        {
            this.role_Female.active = false;
            this.role_Male.active = true;
            float maleY = rolePoint.localPosition.y;
            Vector3 malePosition = role_Male.transform.localPosition;
            malePosition.y = maleY;
            this.role_Male.transform.localPosition = malePosition;
        }

        this.QualityTextMesh.text = Reflect.field(eventParam, "Quality").ToString();
        this.SuccessRateTextMesh.text = Reflect.field(eventParam, "SuccessRate").ToString();
        // The item count is shown as Num followed by "/1", so a Num of 0 reads "0/1"; the price is
        // wrapped in parentheses, so 20 reads "(20钻石)".
        this.QualityLvUpItemNumTextMesh.text = RuntimeServices.op_Addition(Reflect.field(Reflect.field(eventParam, "QualityLvUpItem"), "Num").ToString(), "/1");
        this.QualityLvUpItemPriceTextMesh.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("(", Reflect.field(Reflect.field(eventParam, "QualityLvUpItem"), "Price").ToString()), "钻石)");
        this.QualityLvUpProtectItemNumTextMesh.text = RuntimeServices.op_Addition(Reflect.field(Reflect.field(eventParam, "QualityLvUpProtectItem"), "Num").ToString(), "/1");
        // Bmp X and Y choose the item icon's tile, and set_mesh_uv is called only after both
        // coordinates are assigned.
        this.QualityItemBmpMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(Reflect.field(eventParam, "QualityLvUpItem"), "Bmp"), "X"));
        this.QualityItemBmpMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(Reflect.field(eventParam, "QualityLvUpItem"), "Bmp"), "Y"));
        this.QualityItemBmpMeshUV.set_mesh_uv();
        this.QualityProtectItemBmpMeshUV.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(Reflect.field(eventParam, "QualityLvUpProtectItem"), "Bmp"), "X"));
        this.QualityProtectItemBmpMeshUV.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(Reflect.field(eventParam, "QualityLvUpProtectItem"), "Bmp"), "Y"));
        this.QualityProtectItemBmpMeshUV.set_mesh_uv();

        // Each item's Btn flag shows or hides its tick renderer.
        bool qualityTickOn = RuntimeServices.UnboxBoolean(Reflect.field(Reflect.field(eventParam, "QualityLvUpItem"), "Btn"));
        this.QualityTick.renderer.enabled = qualityTickOn;
        bool protectTickOn = RuntimeServices.UnboxBoolean(Reflect.field(Reflect.field(eventParam, "QualityLvUpProtectItem"), "Btn"));
        this.ProtectTick.renderer.enabled = protectTickOn;
        // BroadcastMessage calls child_event_out on this object and every child;
        // Qualification_Upgrade_Ball_ChangeClolor reads EventThingsName and Quality from it.
        this.gameObject.BroadcastMessage("child_event_out", eventInfo);
    }

    /// <summary>
    /// The yield makes this an iterator, so the wait only takes effect when it is run as a
    /// coroutine. After the wait, only a type of 1 does anything.
    /// </summary>
    IEnumerator PeopleQualification_page_AutoFixCamera_set(Notification e)
    {
        int _type = RuntimeServices.UnboxInt32(e.data);
        yield return new WaitForSeconds((float)this.waitTimer);
        if (_type == 1)
        {
            this.set_fix_screen_init(this.transform.Find("Qualification_Upgrade_Left_fix"));
            this.set_fix_screen_init(this.transform.Find("Qualification_Upgrade_Right_fix"));
            this.set_fix_screen_init(this.transform.Find("Qualification_Upgrade_Center_fix"));
            // Screens narrower than 1136 pixels also have the two frame objects on the left panel
            // switched off.
            if (UnityEngine.Screen.width < 1136)
            {
                this.transform.Find("Qualification_Upgrade_Left_fix/hz_frame_kuang1").gameObject.active = false;
                this.transform.Find("Qualification_Upgrade_Left_fix/hz_frame_kuang2").gameObject.active = false;
            }
        }
    }

    /// <summary>
    /// The transform must carry an AutoFixScreen component, and Find must have found it, or this
    /// call throws.
    /// </summary>
    void set_fix_screen_init(UnityEngine.Transform _trans)
    {
        AutoFixScreen autofix = (AutoFixScreen)_trans.GetComponent("AutoFixScreen");
        autofix.set_location_autoIsFalse();
    }

    /// <summary>
    /// Sets a tile sprite's coordinates directly from two integers and then applies them with
    /// set_mesh_uv.
    /// </summary>
    public virtual void SetObjMesh(UnityEngine.Transform n, int x, int y)
    {
        The_2D_Tile_Sprite_MeshUV meshUV = (The_2D_Tile_Sprite_MeshUV)n.GetComponent("The_2D_Tile_Sprite_MeshUV");
        meshUV.SpriteX = x;
        meshUV.SpriteY = y;
        meshUV.set_mesh_uv();
    }

    /// <summary>
    /// Same as the integer overload, but X and Y are read from the object's fields and unboxed to
    /// floats.
    /// </summary>
    public virtual void SetObjMesh(UnityEngine.Transform n, haxe.lang.DynamicObject o)
    {
        object spriteX = Reflect.field(o, "X");
        object spriteY = Reflect.field(o, "Y");
        The_2D_Tile_Sprite_MeshUV meshUV = (The_2D_Tile_Sprite_MeshUV)n.GetComponent("The_2D_Tile_Sprite_MeshUV");
        meshUV.SpriteX = RuntimeServices.UnboxSingle(spriteX);
        meshUV.SpriteY = RuntimeServices.UnboxSingle(spriteY);
        meshUV.set_mesh_uv();
    }

    /// <summary>
    /// Adding String.Empty through the runtime's addition turns any value, such as an int stat,
    /// into its text form.
    /// </summary>
    public virtual void SetObjText(UnityEngine.Transform n, object _text)
    {
        TextMesh textMesh = (TextMesh)n.GetComponent("TextMesh");
        textMesh.text = RuntimeServices.op_Addition(_text, String.Empty);
    }

    /// <summary>
    /// Bar width is 1.129749 times curLength over multiLength, capped at 1. For example,
    /// multiLength 10 and curLength 5 give 0.5, so x scale 0.5648745; curLength 12 is capped and
    /// gives 1.129749. A multiLength of 0 takes the cap for any positive value.
    /// </summary>
    public virtual void SetProgress(UnityEngine.Transform bar, int multiLength, int curLength)
    {
        float fullScale = 1.129749f;
        float ratio;
        if ((float)curLength * 1f <= multiLength)
        {
            ratio = (float)curLength * 1f / multiLength;
        }
        else
        {
            ratio = 1f;
        }

        float scaleX = fullScale * ratio;
        Vector3 scale = bar.transform.localScale;
        scale.x = scaleX;
        bar.transform.localScale = scale;
    }

    public virtual void SetProgressBarNumPosX(UnityEngine.Transform bar, UnityEngine.Transform t)
    {
        // The label's x is the bar's x plus its x scale plus a 0.02 gap. A bar at x 0.5 with scale
        // 0.5648745 puts its label at 1.0848745.
        float labelX = bar.transform.localPosition.x + bar.transform.localScale.x + 0.02f;
        Vector3 position = t.transform.localPosition;
        position.x = labelX;
        t.transform.localPosition = position;
    }
}
