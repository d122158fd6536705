/*
 * Drives a mail-detail panel. GetMailMsg fills its text fields from a dynamic mail record,
 * rebuilds a grid of reward item objects, and enables or greys out the Accept and Reply buttons.
 * Button presses come in through on_release, which builds a dynamic event record and posts it as
 * "main_on_event" on the default notification center. The Index and Id values set by GetMailMsg
 * are what those events carry, so GetMailMsg must run before a press means anything. AllProp holds
 * the spawned reward transforms, shared by the create, fill and delete methods.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using haxe.lang;
using UnityEngine;

[Serializable]
public class M_MailGet : MonoBehaviour
{
    public ViewBase Viewer;

    /// <summary>
    /// List position of the mail last passed to GetMailMsg; BackPack and Reply events send this
    /// value.
    /// </summary>
    private int Index;

    /// <summary>
    /// Reward item transforms, kept in creation order so entry n belongs to the n-th good of the
    /// current mail.
    /// </summary>
    private ArrayList AllProp = new ArrayList();

    private float V_length = 0.625f;

    private float H_length = 0.7f;

    /// <summary>
    /// Id read from the current mail record; Delete and Accept events send this value.
    /// </summary>
    private int Id;

    public NotificationCenter Msger;

    /// <summary>
    /// Runs once when Unity starts the component, so Viewer and Msger must be assigned before then.
    /// Every HashMap key used below must map to an ObjGameObject, or the casts fail.
    /// </summary>
    public virtual void Start()
    {
        AddEventListeners();
    }

    /// <summary>
    /// All five buttons register the same handler name, so on_release tells them apart by comparing
    /// e.data with each button's GameObj.
    /// </summary>
    public virtual void AddEventListeners()
    {
        ((ObjGameObject) Viewer.HashMap["BackPack"]).Button.AddObserver((object) this, "on_release");
        ((ObjGameObject) Viewer.HashMap["Delete"]).Button.AddObserver((object) this, "on_release");
        ((ObjGameObject) Viewer.HashMap["Accept"]).Button.AddObserver((object) this, "on_release");
        ((ObjGameObject) Viewer.HashMap["Reply"]).Button.AddObserver((object) this, "on_release");
        ((ObjGameObject) Viewer.HashMap["Hide"]).Button.AddObserver((object) this, "on_release");
        // The mail-selection notification arrives on Msger, not on the default center.
        Msger.AddObserver((object) this, "HxMailSelectFrame_mailindex");
    }

    public virtual void on_release(Notification e)
    {
        // EventType and EventNode are set for every press. The other three fields are set only
        // when e.data matches a mapped button, so a press from any other object still posts a
        // record holding just those two fields.
        DynamicObject dynamicObject = new DynamicObject();
        Reflect.setField((object) dynamicObject, "EventType", (object) "click");
        Reflect.setField((object) dynamicObject, "EventNode", (object) "Mail");
        if (RuntimeServices.EqualityOperator(e.data, ((ObjGameObject) Viewer.HashMap["BackPack"]).GameObj))
        {
            // The BackPack press carries the list position Index, not the mail Id.
            Reflect.setField((object) dynamicObject, "EventParam", (object) Index);
            Reflect.setField((object) dynamicObject, "EventFrom", (object) "UIMailGet");
            Reflect.setField((object) dynamicObject, "EventThingsName", (object) "Hide");
        }

        if (RuntimeServices.EqualityOperator(e.data, ((ObjGameObject) Viewer.HashMap["Delete"]).GameObj))
        {
            // Delete and Accept both carry the mail Id and differ only in EventThingsName.
            Reflect.setField((object) dynamicObject, "EventParam", (object) Id);
            Reflect.setField((object) dynamicObject, "EventFrom", (object) "UIMailGet");
            Reflect.setField((object) dynamicObject, "EventThingsName", (object) "Delete");
        }

        if (RuntimeServices.EqualityOperator(e.data, ((ObjGameObject) Viewer.HashMap["Accept"]).GameObj))
        {
            Reflect.setField((object) dynamicObject, "EventParam", (object) Id);
            Reflect.setField((object) dynamicObject, "EventFrom", (object) "UIMailGet");
            Reflect.setField((object) dynamicObject, "EventThingsName", (object) "Get");
        }

        if (RuntimeServices.EqualityOperator(e.data, ((ObjGameObject) Viewer.HashMap["Reply"]).GameObj))
        {
            Reflect.setField((object) dynamicObject, "EventParam", (object) Index);
            Reflect.setField((object) dynamicObject, "EventFrom", (object) "UIMailGet");
            Reflect.setField((object) dynamicObject, "EventThingsName", (object) "Reply");
        }

        if (RuntimeServices.EqualityOperator(e.data, ((ObjGameObject) Viewer.HashMap["Hide"]).GameObj))
        {
            // Hide carries a null parameter.
            Reflect.setField((object) dynamicObject, "EventParam", null);
            Reflect.setField((object) dynamicObject, "EventFrom", (object) "UIMailGet");
            Reflect.setField((object) dynamicObject, "EventThingsName", (object) "Hide");
        }

        if (RuntimeServices.EqualityOperator(e.data, ((ObjGameObject) Viewer.HashMap["Hide"]).GameObj))
        {
            Reflect.setField((object) dynamicObject, "EventParam", null);
            Reflect.setField((object) dynamicObject, "EventFrom", (object) "UIMailGet");
            Reflect.setField((object) dynamicObject, "EventThingsName", (object) "Hide");
        }

        // The record is posted on the default center with this component as sender, whichever
        // branch matched.
        NotificationCenter.DefaultCenter().PostNotification((object) this, "main_on_event", (object) dynamicObject);
    }

    /// <summary>
    /// _v is a dynamic mail record read for the fields Date, Sender, Id, Theme, Des, Rewards and
    /// Reply. index is its list position and is stored for later events.
    /// </summary>
    public virtual void GetMailMsg(DynamicObject _v, int index)
    {
        Index = index;
        object dateValue = Reflect.field((object) _v, "Date");
        if (!(((object) (dateValue)) is string))
        {
            // Non-string values are coerced to string through the Boo runtime. Date must then
            // parse as a double, or double.Parse throws before any field is filled.
            dateValue = RuntimeServices.Coerce(dateValue, typeof(string));
        }
        ((TextMesh) ((GameObject) ((ObjGameObject) Viewer.HashMap["Date"]).GameObj).GetComponent(typeof (TextMesh))).text = HxDate.time_to_string_e8(double.Parse((string) dateValue));
        object senderValue = Reflect.field((object) _v, "Sender");
        if (!(((object) (senderValue)) is string))
        {
            senderValue = RuntimeServices.Coerce(senderValue, typeof(string));
        }
        ((TextMesh) ((GameObject) ((ObjGameObject) Viewer.HashMap["Sender"]).GameObj).GetComponent(typeof (TextMesh))).text = ((string) senderValue);
        // Id must unbox as a 32-bit integer.
        Id = RuntimeServices.UnboxInt32(Reflect.field((object) _v, "Id"));
        TextWarp textWarp = (TextWarp) ((GameObject) ((ObjGameObject) Viewer.HashMap["Theme"]).GameObj).GetComponent("TextWarp");
        // Adding string.Empty turns any Theme value into text. fomat_text is called after or_text
        // is set so the component uses the new text.
        textWarp.or_text = RuntimeServices.op_Addition(Reflect.field((object) _v, "Theme"), string.Empty);
        textWarp.fomat_text();
        object desValue = Reflect.field((object) _v, "Des");
        if (!(((object) (desValue)) is string))
        {
            desValue = RuntimeServices.Coerce(desValue, typeof(string));
        }
        ((ColorTextMain) ((GameObject) ((ObjGameObject) Viewer.HashMap["Content"]).GameObj).GetComponent("ColorTextMain")).change_text((string) desValue);
        // Rewards is coerced to a DynamicObject; its Status child supplies the six counters shown
        // next.
        object rewardsValue = Reflect.field((object) _v, "Rewards");
        if (!(((object) (rewardsValue)) is DynamicObject))
        {
            rewardsValue = RuntimeServices.Coerce(rewardsValue, typeof(DynamicObject));
        }
        DynamicObject rewards = (DynamicObject) rewardsValue;
        object statusValue = Reflect.field((object) rewards, "Status");
        if (!(((object) (statusValue)) is DynamicObject))
        {
            statusValue = RuntimeServices.Coerce(statusValue, typeof(DynamicObject));
        }
        // Each Status value below becomes text by adding an empty string, so a value of 500 shows
        // as "500".
        DynamicObject status = (DynamicObject) statusValue;
        ((TextMesh) ((GameObject) ((ObjGameObject) Viewer.HashMap["Manual"]).GameObj).GetComponent(typeof (TextMesh))).text = RuntimeServices.op_Addition(Reflect.field((object) status, "Manual"), string.Empty);
        ((TextMesh) ((GameObject) ((ObjGameObject) Viewer.HashMap["Coppor"]).GameObj).GetComponent(typeof (TextMesh))).text = RuntimeServices.op_Addition(Reflect.field((object) status, "Copper"), string.Empty);
        ((TextMesh) ((GameObject) ((ObjGameObject) Viewer.HashMap["Experiece"]).GameObj).GetComponent(typeof (TextMesh))).text = RuntimeServices.op_Addition(Reflect.field((object) status, "Experience"), string.Empty);
        ((TextMesh) ((GameObject) ((ObjGameObject) Viewer.HashMap["Endurance"]).GameObj).GetComponent(typeof (TextMesh))).text = RuntimeServices.op_Addition(Reflect.field((object) status, "Endurance"), string.Empty);
        ((TextMesh) ((GameObject) ((ObjGameObject) Viewer.HashMap["Gold"]).GameObj).GetComponent(typeof (TextMesh))).text = RuntimeServices.op_Addition(Reflect.field((object) status, "Gold"), string.Empty);
        ((TextMesh) ((GameObject) ((ObjGameObject) Viewer.HashMap["Service"]).GameObj).GetComponent(typeof (TextMesh))).text = RuntimeServices.op_Addition(Reflect.field((object) status, "Service"), string.Empty);
        // With a Rewards record present, the reward grid is rebuilt and Accept is enabled;
        // otherwise Accept is greyed out and not clickable.
        if (rewards != null)
        {
            object goods = Reflect.field((object) rewards, "GoodS");
            object goodsArray = goods;
            if (!(((object) (goods)) is Array))
            {
                goodsArray = RuntimeServices.Coerce(goodsArray, typeof(Array));
            }
            // GoodS must be an array; its length decides how many item objects are created and
            // filled.
            int propCount = HxArray.getLength((Array) goodsArray);
            // Old items are destroyed and AllProp cleared first, so indexes 0 to propCount-1 line
            // up with the new goods. Without this, stale transforms would sit at the front of the
            // list and receive the new data.
            Deleate_AllProp();
            HxMailGet_Create_all_prop(propCount, goods);
            // Second pass: each good's sprite and count go into the item created at the same index
            // by HxMailGet_Create_all_prop.
            for(int i = 0; i < propCount; i++)
            {
                M_MailGet m_MailGet = this;
                int num = i;
                var goodsList = goods;
                
                if (!(((object) (goods)) is Array))
                {
                    goodsList = RuntimeServices.Coerce(goodsList, typeof(Array));
                }
                object goodValue = HxArray.getChildByIndex((Array) goodsList, i);
                if (!(((object) (goodValue)) is DynamicObject))
                {
                    goodValue = RuntimeServices.Coerce(goodValue, typeof(DynamicObject));
                }
                m_MailGet.HxMailGet_ALL_Set_Goods(num, (DynamicObject) goodValue);
            }

            set_btn_Status(true, "Accept");
        }
        else
        {
            set_btn_Status(false, "Accept");
        }

        // The mail's Reply field, unboxed as a Boolean, decides whether the Reply button is
        // enabled.
        set_btn_Status(RuntimeServices.UnboxBoolean(Reflect.field((object) _v, "Reply")), "Reply");
    }

    public virtual void Mail_Destroy()
    {
    }

    /// <summary>
    /// Creates all_num item objects from the array p, one per good, and appends them to AllProp.
    /// For example, all_num = 9 gives 9 / 4 = 2 with remainder 1, so 3 rows and a scroll end
    /// distance of 3 * 0.625 = 1.875.
    /// </summary>
    public virtual void HxMailGet_Create_all_prop(int all_num, object p)
    {
        Slip slip = (Slip)((GameObject)((ObjGameObject)Viewer.HashMap["SlipObj"]).GameObj).GetComponent(typeof(Slip));
        int rowCount;
        rowCount = all_num / 4;
        if (all_num % 4 > 0)
            rowCount = all_num / 4 + 1;
        slip.set_end_edge_pos_dis(new Vector3(0.0f, (float)rowCount * V_length, 0.0f));
        // Fewer than 15 items turn the slip-back state off; 15 or more turn it on.
        if (all_num < 15)
            slip.set_slip_back_state(false);
        else
            slip.set_slip_back_state(true);
        for (int index = 0; index < all_num; ++index)
        {
            object goodsArray = p;
            if (!(p is Array))
                goodsArray = RuntimeServices.Coerce(goodsArray, typeof(Array));
            object item = HxArray.getChildByIndex((Array)goodsArray, index);
            if (!(item is DynamicObject))
                item = RuntimeServices.Coerce(item, typeof(DynamicObject));
            DynamicObject good = (DynamicObject)item;
            Vector3 position;
            // Items are laid out five per row from StartObj. For index 7: column 7 % 5 = 2 gives x
            // + 2 * 0.625 = x + 1.25, and row 7 / 5 = 1 gives y + 0.7.
            position.x = ((ObjGameObject)Viewer.HashMap["StartObj"]).GameObj.transform.position.x + (float)(index % 5) * V_length;
            position.y = ((ObjGameObject)Viewer.HashMap["StartObj"]).GameObj.transform.position.y + (float)(index / 5) * H_length;
            position.z = ((ObjGameObject)Viewer.HashMap["StartObj"]).GameObj.transform.position.z;
            Transform transform = (Transform)null;
            object itemType = Reflect.field((object)good, "Type");
            // A Type of "Good" clones the GoodItem template and "Tattoo" clones TattooItem. Any
            // other Type leaves transform null, so the parent assignment below throws.
            if (RuntimeServices.EqualityOperator(itemType, "Good"))
                transform = (Transform)UnityEngine.Object.Instantiate((UnityEngine.Object)((ObjGameObject)Viewer.HashMap["GoodItem"]).GameObj.transform, position, Quaternion.identity) as Transform;
            else if (RuntimeServices.EqualityOperator(itemType, "Tattoo"))
                transform = (Transform)UnityEngine.Object.Instantiate((UnityEngine.Object)((ObjGameObject)Viewer.HashMap["TattooItem"]).GameObj.transform, position, Quaternion.identity) as Transform;
            // Each clone goes under ObjFather, is named "Mail_prop" plus its index (for example
            // "Mail_prop3") and is appended to AllProp in index order.
            transform.parent = ((ObjGameObject)Viewer.HashMap["ObjFather"]).GameObj.transform;
            ((UnityEngine.Object)((Component)transform).gameObject).name = RuntimeServices.op_Addition("Mail_prop", (object)index);
            AllProp.Add((object)transform);
        }
        // Sent once after all items exist, naming the area "Mail_Get_Show_Area".
        NotificationCenter.DefaultCenter().PostNotification((object)this, "mask_screen_set_all_shield_open", (object)"Mail_Get_Show_Area");
    }

    /// <summary>
    /// num must be below AllProp.Count, so HxMailGet_Create_all_prop must have run for the same
    /// goods. The item's child objects are found by name.
    /// </summary>
    public virtual void HxMailGet_ALL_Set_Goods(int num, DynamicObject _v)
    {
        Transform propItem = AllProp[num] as Transform;
        Transform propButton = propItem.FindChild("Mail_Get_Prop_button");
        The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV)((Component)propButton).GetComponent("The_2D_Tile_Sprite_MeshUV");
        TextMesh propText = (TextMesh)((Component)propItem.FindChild("Mail_Get_Prop_Text")).GetComponent(typeof(TextMesh));
        object headPointValue = Reflect.field((object)_v, "HeadPoint");
        if (!(headPointValue is DynamicObject))
            headPointValue = RuntimeServices.Coerce(headPointValue, typeof(DynamicObject));
        DynamicObject headPoint = (DynamicObject)headPointValue;
        // HeadPoint's X and Y choose the sprite region; set_mesh_uv applies them after both are
        // set.
        sprite.SpriteX = RuntimeServices.UnboxSingle(Reflect.field((object)headPoint, "X"));
        sprite.SpriteY = RuntimeServices.UnboxSingle(Reflect.field((object)headPoint, "Y"));
        sprite.set_mesh_uv();
        TextMesh textMesh = propText;
        // The good's "num" field is coerced to string and shown as the item's count text.
        object numValue = Reflect.field((object)_v, "num");
        if (!(numValue is string))
            numValue = RuntimeServices.Coerce(numValue, typeof(string));
        textMesh.text = (string)numValue;
    }

    /// <summary>
    /// DestroyImmediate removes the objects at once, not at the end of the frame, so they are gone
    /// before the next Mail_prop objects are created in the same call.
    /// </summary>
    public virtual void Deleate_AllProp()
    {
        for (int index = 0; index < AllProp.Count; ++index)
            UnityEngine.Object.DestroyImmediate((UnityEngine.Object)((Component)(AllProp[index] as Transform)).gameObject);
        AllProp.Clear();
    }

    /// <summary>
    /// The notification data must carry a Read field. Only SpriteY differs between the two
    /// branches, and the read branch uses the same region as an enabled Accept button.
    /// </summary>
    public virtual void HxMailSelectFrame_mailindex(Notification e)
    {
        object data = e.data;
        The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV)((GameObject)((ObjGameObject)Viewer.HashMap["Accept"]).GameObj).GetComponent(typeof(The_2D_Tile_Sprite_MeshUV));
        if (RuntimeServices.ToBool(Reflect.field(data, "Read")))
        {
            sprite.SpriteX = 838f;
            sprite.SpriteY = 214f;
        }
        else
        {
            sprite.SpriteX = 838f;
            sprite.SpriteY = 143f;
        }
        sprite.set_mesh_uv();
    }

    /// <summary>
    /// num is a HashMap key: "Accept" gets its own colours and region, and any other key gets the
    /// Reply styling. Every branch sets a 150 by 69 sprite size before calling set_mesh_uv.
    /// </summary>
    public virtual void set_btn_Status(bool flag, string num)
    {
        The_2D_Tile_Sprite_MeshUV sprite = (The_2D_Tile_Sprite_MeshUV)((GameObject)((ObjGameObject)Viewer.HashMap[num]).GameObj).GetComponent("The_2D_Tile_Sprite_MeshUV");
        TextMesh text = ((ObjGameObject)Viewer.HashMap[num]).text;
        GuiButtonWithEvent button = (GuiButtonWithEvent)((GameObject)((ObjGameObject)Viewer.HashMap[num]).GameObj).GetComponent("GuiButtonWithEvent");
        if (flag)
        {
            // When enabled, the button is clickable and its existing label is recoloured: Accept
            // to #933b01, others to #317800.
            button.IsCanClick = true;
            if (num == "Accept")
            {
                sprite.SpriteX = 838f;
                sprite.SpriteY = 214f;
                sprite.SpriteWidth = 150f;
                sprite.SpriteHeight = 69f;
                sprite.set_mesh_uv();
                text.text = ColorFont.getColorText("#933b01", text.text);
            }
            else
            {
                text.text = ColorFont.getColorText("#317800", text.text);
                sprite.SpriteX = 838f;
                sprite.SpriteY = 71f;
                sprite.SpriteWidth = 150f;
                sprite.SpriteHeight = 69f;
                sprite.set_mesh_uv();
            }
        }
        else
        {
            // When disabled, the label is replaced by a fixed text in #e5e5e5, clicks are blocked,
            // and both buttons share the sprite region at 838, 283.
            if (num == "Accept")
                text.text = ColorFont.getColorText("#e5e5e5", "接受物品");
            else
                text.text = ColorFont.getColorText("#e5e5e5", "回复邮件");
            button.IsCanClick = false;
            sprite.SpriteX = 838f;
            sprite.SpriteY = 283f;
            sprite.SpriteWidth = 150f;
            sprite.SpriteHeight = 69f;
            sprite.set_mesh_uv();
        }
    }
}
