/*
 * Lays out and fills a paged grid of discount-store item tiles. Create_all_Ietm must run first: it
 * clones the Discount_Item template under this object, places each clone on a page of four, and
 * keeps them in AllItems, which the other methods index by position. Create_Ietm then keeps the
 * first N tiles at the front depth and pushes the rest back. Set_Item_Data copies one dynamic item
 * record into a tile's texts, picture, highlight and click handlers, and time_text_set rewrites a
 * tile's countdown line. Text colour materials come from the shared Common_Param_function instance
 * fetched in Awake.
 */
using System;

using Boo.Lang.Runtime;

[Serializable]
public class DiscountStores_Cut_Set : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Tile transforms in creation order; index i holds the clone named Discount_cut_item followed
    /// by i, and a new empty list is made on each Create_all_Ietm call.
    /// </summary>
    public System.Collections.ArrayList AllItems;
    public UnityEngine.Transform Discount_Item;
    public UnityEngine.Transform StartPoint;
    private Common_Param_function CommonJs;

    public DiscountStores_Cut_Set() { }

    /// <summary>
    /// V_length is the horizontal step between a page's two columns and H_length the vertical step
    /// between its two rows.
    /// </summary>
    [NonSerialized] private static float V_length = 3.1107929f;
    [NonSerialized] private static float H_length = 1.5415914f;

    /// <summary>
    /// Horizontal offset between consecutive pages; with page_has_num at 4, each page holds a
    /// 2-by-2 grid.
    /// </summary>
    [NonSerialized] private static float page_length = 20.90396f;

    [NonSerialized] private static int page_has_num = 4;

    public virtual void Awake()
    {
        CommonJs = Common_Param_function.Instance();
    }

    /// <summary>
    /// Instantiates ItemsNums tiles in order; zero or a negative count leaves the list empty.
    /// </summary>
    public virtual void Create_all_Ietm(int ItemsNums)
    {
        AllItems = new System.Collections.ArrayList();
        for(int i = 0; i < ItemsNums; i++)
        {
            UnityEngine.Vector3 item_position;
            item_position = default(UnityEngine.Vector3);
            // Page index (integer division) times page_length, plus one column step for odd slots.
            // Example: i = 5 gives page 1, slot 1, so x = 20.90396 + 3.1107929 = 24.0147529 and y
            // = 0; i = 6 gives slot 2, so x = 20.90396 and y = 1.5415914.
            item_position.x = (i / page_has_num) * page_length + (((i % page_has_num) % 2) * V_length);
            item_position.y = ((i % page_has_num) / 2) * H_length;
            item_position.z = 2;
            UnityEngine.Transform item_transform = UnityEngine.Object.Instantiate(this.Discount_Item,item_position,UnityEngine.Quaternion.identity) as UnityEngine.Transform;
            // Setting the parent keeps the computed world position, and the name gives each clone
            // its index suffix.
            item_transform.parent = this.gameObject.transform;
            item_transform.gameObject.name = "Discount_cut_item" + i;
            AllItems.Add(item_transform);
        }
    }

    /// <summary>
    /// Resets every tracked tile to local z 2 and then moves those at or past index ItemsNums to z
    /// 50; ItemsNums only sets the cut-off and may exceed AllItems.Count.
    /// </summary>
    public virtual void Create_Ietm(int ItemsNums)
    {
        for(int i = 0; i < AllItems.Count; i++)
        {
            UnityEngine.Transform item_transform = AllItems[i] as UnityEngine.Transform;
            int Z_=2;
            UnityEngine.Vector3 tmp = item_transform.transform.localPosition;
            float _float_tmp_=1;
            float _value_1_=Z_*_float_tmp_;
            tmp.z= _value_1_;
            UnityEngine.Vector3 production_Visible = (item_transform.transform.localPosition = tmp);
            // Tiles below the cut-off stop here at z 2; later ones fall through to the z 50 move.
            if(i < ItemsNums) continue;
            int Z_2 = 50;
            UnityEngine.Vector3 tmp_2 = item_transform.transform.localPosition;
            float _float_tmp_2__=1;
            float _value_1__=Z_2*_float_tmp_2__;
            tmp_2.z= _value_1__;
            UnityEngine.Vector3 production_Visible_2 = (item_transform.transform.localPosition = tmp_2);
        }
    }
    /// <summary>
    /// Fills tile num from a dynamic record with fields id, isshow, point, name, nameColor,
    /// oldprice, newprice, num and lefttime; num must be a valid AllItems index and each named
    /// child must exist, or the lookups throw.
    /// </summary>
    public virtual void Set_Item_Data(int num, haxe.lang.DynamicObject item)
    {
        UnityEngine.Transform item_transform = AllItems[num] as UnityEngine.Transform;
        UnityEngine.GameObject item_buy_btn = item_transform.FindChild("DiscountItembuy_btn").gameObject;
        UnityEngine.GameObject item_pic = item_transform.FindChild("DiscountItem_Item_pic").gameObject;
        UnityEngine.GameObject item_time_text = item_transform.FindChild("DiscountItem_item_time_text").gameObject;
        UnityEngine.GameObject item_name_text = item_transform.FindChild("DiscountItem_item_name_text").gameObject;
        UnityEngine.GameObject item_num_text = item_transform.FindChild("DiscountItem_num_text").gameObject;
        UnityEngine.GameObject item_oldprice_text = item_transform.FindChild("DiscountItem_item_price_text").gameObject;
        UnityEngine.GameObject item_newprice_text = item_transform.FindChild("DiscountItem_item_discount_price_text").gameObject;

        DiscountStores_Click_Event tmp_discountstore_event_btn;
        // Both the buy button and the picture carry a click handler, and both get the same item
        // id.
        tmp_discountstore_event_btn = ((DiscountStores_Click_Event)item_buy_btn.GetComponent("DiscountStores_Click_Event"));
        tmp_discountstore_event_btn.ItemId = (string)RuntimeServices.Coerce(Reflect.field(item, "id"), typeof(string));

        UnityEngine.GameObject bg_show_show_object = item_transform.FindChild("DiscountItem_effect_show").gameObject;
        // The highlight child sits at local y 0 when isshow equals 1; any other value moves it to
        // y -20.
        if (RuntimeServices.EqualityOperator(Reflect.field(item, "isshow"), 1))
        {
            int _show_num_=0;
            UnityEngine.Vector3 temp_bg = bg_show_show_object.transform.localPosition;
            float _show_float_tmp_ =_show_num_;
            temp_bg.y = _show_float_tmp_;
            UnityEngine.Vector3 _show_vector3_tmp_ = (bg_show_show_object.transform.localPosition = temp_bg);
        }else
        {
            int _hide_num_ = -20;
            UnityEngine.Vector3 temp_bg_2 = bg_show_show_object.transform.localPosition;
            float _hide_float_tmp_= _hide_num_;
            temp_bg_2.y = _hide_float_tmp_;
            UnityEngine.Vector3 _hide_vector3_tmp_ = (bg_show_show_object.transform.localPosition = temp_bg_2);
        }
        
        tmp_discountstore_event_btn = ((DiscountStores_Click_Event)item_pic.GetComponent("DiscountStores_Click_Event"));
        tmp_discountstore_event_btn.ItemId = (string)RuntimeServices.Coerce(Reflect.field(item, "id"), typeof(string));

        // point supplies the X and Y that pic_position_set copies into the tile's sprite.
        this.pic_position_set(item_pic,(haxe.lang.DynamicObject)RuntimeServices.Coerce(Reflect.field(item, "point"), typeof(haxe.lang.DynamicObject)));
        this.set_gameobject_text_contents(item_name_text,(string)RuntimeServices.Coerce(Reflect.field(item, "name"), typeof(string)),(string)RuntimeServices.Coerce(Reflect.field(item, "nameColor"), typeof(string)));
        // Prices and count become text by concatenation with an empty string, and the empty colour
        // leaves their material as it was.
        this.set_gameobject_text_contents(item_oldprice_text,(Reflect.field(item, "oldprice") + string.Empty),string.Empty);
        this.set_gameobject_text_contents(item_newprice_text,(Reflect.field(item, "newprice") + string.Empty),string.Empty);
        this.set_gameobject_text_contents(item_num_text,(Reflect.field(item, "num") + string.Empty),string.Empty);
        string lefttime = null;
        if(RuntimeServices.EqualityOperator(Reflect.field(item, "lefttime"), -1))
        {
            lefttime = "倒计时：永久";
        } else
        {
            lefttime = "倒计时：" + Reflect.field(item, "lefttime");
        }
    }

    /// <summary>
    /// Rewrites only the countdown line of tile num, putting the fixed countdown label in front of
    /// timeTextString.
    /// </summary>
    public virtual void time_text_set(int num, string timeTextString)
    {
        UnityEngine.Transform item_transform = AllItems[num] as UnityEngine.Transform;
        UnityEngine.GameObject item_time_text = item_transform.FindChild("DiscountItem_item_time_text").gameObject;
        this.set_gameobject_text_contents(item_time_text,"倒计时：" + timeTextString,string.Empty);
    }

    /// <summary>
    /// Sets only the local y of obj, the same show/hide move Set_Item_Data applies to its highlight
    /// child.
    /// </summary>
    public virtual void set_gameobject_show_hide(UnityEngine.GameObject obj, float _p)
    {
        float pos_y = _p;
        UnityEngine.Vector3 temp_bg = obj.transform.localPosition;
        float _show_float_tmp_ =pos_y;
        temp_bg.y = _show_float_tmp_;
        UnityEngine.Vector3 _show_vector3_tmp_ = (obj.transform.localPosition = temp_bg);
    }

    /// <summary>
    /// Writes text_s to obj's TextMesh; a non-empty colour key swaps the renderer's material for
    /// the one the shared helper returns, so Awake must have run first.
    /// </summary>
    public virtual void set_gameobject_text_contents(UnityEngine.GameObject obj, string text_s, string color)
    {
        UnityEngine.TextMesh tm = null;
        tm = ((UnityEngine.TextMesh)obj.GetComponent(typeof(UnityEngine.TextMesh)));
        tm.text = text_s;
        if(color != string.Empty) ((UnityEngine.MeshRenderer)obj.GetComponent(typeof(UnityEngine.MeshRenderer))).renderer.material=this.CommonJs.get_text_color_mask(color);

    }

    /// <summary>
    /// Copies X and Y from p into the sprite component, then calls set_mesh_uv to apply them.
    /// </summary>
    public virtual void pic_position_set(UnityEngine.GameObject obj, haxe.lang.DynamicObject p)
    {
        The_2D_Tile_Sprite_MeshUV item_pic_scr;
        item_pic_scr = ((The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV"));
        item_pic_scr.SpriteX = RuntimeServices.UnboxSingle(Reflect.field(p, "X"));
        item_pic_scr.SpriteY = RuntimeServices.UnboxSingle(Reflect.field(p, "Y"));
        item_pic_scr.set_mesh_uv();
    }

    public virtual void Main()
    {
    }
}
