/*
 * Drives a service-pack panel. On Awake it builds four left-hand selection slots and subscribes to
 * two notifications. An on_HxServicePacksInfo notification carries EventThingsName and EventParam.
 * Most names refill the panel through common_set, which hides the extra slots, fills the shown
 * ones, sets the right-hand text and moves the highlight bar. CheckInfo instead writes a tip text
 * and moves the tip box into place, and ServicePack_Des_instruct_box_Hide moves it back out.
 * Throughout, objects are shown or hidden by moving their transforms along y or z rather than by
 * toggling them.
 */
using System.Collections;
using UnityEngine;
using System;
using haxe.lang;

[Serializable]
public class ServicePacks_Init : MonoBehaviour {
    /// <summary>
    /// Type buttons, indexed by the num passed to HxServicePacks_Type_Button; SelectColor[0] styles
    /// the selected one and SelectColor[1] the others.
    /// </summary>
    public Transform[] Type_button_trans;
    /// <summary>
    /// Prefab that Create_all_Ietm clones for each left-hand slot.
    /// </summary>
    public Transform Select_Item;
    public Material[] SelectColor;
    /// <summary>
    /// Slip whose end edge is reset on every info notification.
    /// </summary>
    public Transform slipObj;
    /// <summary>
    /// Holds the ServicePacks_Rewards_Cut_Set that Awake fetches and common_set clears when an
    /// empty list arrives.
    /// </summary>
    public Transform ServicePacks_Drag_Part_Content_T;
    /// <summary>
    /// Count of entries in the last array given to common_set; set_Select_Contents fills this many
    /// slots.
    /// </summary>
    int Select_Length;
    /// <summary>
    /// Slot transforms in creation order, so index i is the slot placed at row i.
    /// </summary>
    ArrayList AllSelectItems;
    ServicePacks_Rewards_Cut_Set itemJS;
    Common_Param_function My_Common;
    bool isPast = false;

    /// <summary>
    /// itemJS is fetched before the observers are added, so common_set can use it on an empty list.
    /// </summary>
    public virtual void Awake() {
        My_Common = Common_Param_function.Instance();
        init_state();
        Create_all_Ietm(4);
        itemJS = ServicePacks_Drag_Part_Content_T.GetComponent<ServicePacks_Rewards_Cut_Set>();
        NotificationCenter.DefaultCenter().AddObserver(this, "on_HxServicePacksInfo");
        NotificationCenter.DefaultCenter().AddObserver(this, "ServicePack_Des_instruct_box_Hide");
        
    }

    public virtual void Update() {
    }
    
    //隐藏提示框
    public virtual void ServicePack_Des_instruct_box_Hide(Notification e) {
        // Parks the tip box at y = -20; the CheckInfo branch brings it back to y = 0.
        var detailInstruct_t = this.transform.Find("ServicePack_Des_instruct_equip_drug");
        int Y = -20;
        Vector3 vtor = detailInstruct_t.transform.localPosition;
        vtor.y = Y;
        detailInstruct_t.transform.localPosition = vtor;
    }

    public virtual void on_HxServicePacksInfo(Notification e) {
        Slip sl = slipObj.GetComponent<Slip>();
        // The end edge is set to this fixed vector on every notification, before the payload is
        // read.
        Vector3 end_pos = new Vector3(10.863948f,0f,0f);
        sl.set_end_edge_pos_dis(end_pos);
        // EventParam holds the data: an array for the list events and a value turned into text for
        // CheckInfo. EventThingsName picks the branch.
        object info=Reflect.field(e.data, "EventParam");
        object data=Reflect.field(e.data, "EventThingsName");
        // Only CelebrateOpen also resets the Slip to its first page. The Registe names refill the
        // panel the same way, and unknown names do nothing.
        if (object.Equals(data, "CelebrateOpen")) {
            common_set(info);
            sl.reset_page_pos();
        } else if(object.Equals(data, "RegisteTwo")) {
            common_set(info);
        }else if(object.Equals(data, "RegisteThree")) {
            common_set(info);
        }else if(object.Equals(data, "RegisteSeven")) {
            common_set(info);
        }else if(object.Equals(data, "RegisteTwentyFirst")) {
            common_set(info);
        }else if(object.Equals(data, "RegisteTwentyEighth")) {
            common_set(info);
        } else if(object.Equals(data, "CheckInfo")) {
            var instruct_detail_t = this.transform.Find("ServicePack_Des_instruct_equip_drug/ServicePack_Des_instruct_equip_drug_tips");
            ColorTextMain text_detail = instruct_detail_t.GetComponent<ColorTextMain>();
            // If info counts as false under Boo's ToBool, the tip text and box are left as they
            // were.
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(info)) {
                text_detail.change_text(Std.@string(info));
                var detailInstruct_t = this.transform.Find("ServicePack_Des_instruct_equip_drug");
                int Y = 0;
                Vector3 vtor = detailInstruct_t.transform.localPosition;
                vtor.y = Y;
                detailInstruct_t.transform.localPosition = vtor;
            }
        }
        
    }

    /// <summary>
    /// Rebuilds the left column from an array of entries, each read for Contents, Name, Type, Icon
    /// and Data. Example: with 3 entries, slots 0 to 2 stay at z = 4 and slot 3 goes to z = 100.
    /// Entry 0's Contents go to the right panel, and the highlight moves to row 1.
    /// </summary>
    public virtual void common_set(object SelectArrayData) {
        Select_Length = HxArray.getLength(((Array)(SelectArrayData)));
        init_state();
        clean_select_item(Select_Length);
        if (Select_Length>0) {
            // Only the first entry's Data.State decides the past mark, and only the text EXPIRED
            // turns it on.
            if (object.Equals(Reflect.field(Reflect.field(HxArray.getChildByIndex(((Array)(SelectArrayData)), 0), "Data"), "State"), "EXPIRED")) isPast = true; else isPast = false;
            this.set_right_contents((string) Reflect.field(HxArray.getChildByIndex(((Array)(SelectArrayData)), 0), "Contents"), isPast);
            this.set_Select_Contents(SelectArrayData);
            // Row 1 matches the first slot, which is the one set_Select_Contents opens.
            this.game_set_figure_select(1);
        } else {
            // With no entries, the highlight is parked at y = -10 and the right text is emptied,
            // which drops its box to z = -1000. clean_item(0) then hides every reward row.
            this.game_set_figure_select(0);
            this.set_right_contents(string.Empty, false);
            itemJS.clean_item(0);
        }
    }

    /// <summary>
    /// Clones ItemsNums slots under this transform at a fixed x, z = 4 and a y that rises by a
    /// fixed step. Example: i = 2 gives y = 2 × 0.8149187 + 0.1392126 ≈ 1.7690.
    /// game_set_figure_select uses the same step.
    /// </summary>
    public virtual void Create_all_Ietm(int ItemsNums) {
        AllSelectItems = new ArrayList();
        AllSelectItems.Clear();
        for(int i=0;i<ItemsNums;i++){
            Transform itemObj = Instantiate(this.Select_Item) as Transform;
            itemObj.parent = this.transform;
            itemObj.gameObject.name = "select_Instantiate" + (i);
            float x = -3.840166f;
            Vector3 vtor = itemObj.localPosition;
            vtor.x = x;
            itemObj.localPosition = vtor;
            float y = (i * 0.8149187f) + 0.1392126f;
            vtor = itemObj.localPosition;
            vtor.y = y;
            itemObj.localPosition = vtor;
            int Z=4;
            vtor = itemObj.localPosition;
            vtor.z = Z;
            itemObj.localPosition = vtor;
            AllSelectItems.Add(itemObj);
        }
    }

    // 设置左侧选项框
    public virtual void set_Select_Contents(object IteamArr) {
        // Expects common_set to have set Select_Length already, and expects no more entries than
        // AllSelectItems holds.
        for (int i=0;i< Select_Length;i++){
            object Iteam=HxArray.getChildByIndex((Array)IteamArr, i);
            var select_itemObj = (Transform) AllSelectItems[i];
            GameObject select_item_bg = select_itemObj.FindChild("ServicePacks_Select_Activity_Block_bg").gameObject;
            ServicePacks_Vertical_Contents_Select VC_select_item_bg = (ServicePacks_Vertical_Contents_Select)select_item_bg.GetComponent("ServicePacks_Vertical_Contents_Select");
            VC_select_item_bg.ServicePacksObject = this.transform;
            isPast = VC_select_item_bg.IsPast;
            // selectNum is 1-based, so slot 0 gets 1.
            VC_select_item_bg.selectNum = i + 1;
            VC_select_item_bg.content = (string) Reflect.field(Iteam, "Contents");
            VC_select_item_bg.contentsData = Reflect.field(Iteam, "Data");
            VC_select_item_bg.type = (string) Reflect.field(Iteam, "Type");
            // initFunction runs only after all of this entry's fields are set.
            VC_select_item_bg.initFunction();
            // Only the first slot opens its reward content, matching the highlight on row 1.
            if (i == 0)
                VC_select_item_bg.showRewardContent();
            GameObject text_select_item_bg = select_itemObj.FindChild("ServicePacks_Select_Activity_Name_Text").gameObject;
            TextMesh Text_select_item_bg = (TextMesh)text_select_item_bg.GetComponent(typeof(TextMesh));
            Text_select_item_bg.text = (string) Reflect.field(Iteam,"Name");
            GameObject select_item_bg_pic = select_itemObj.FindChild("ServicePacks_Select_Activity_pic").gameObject;
            // The icon is a region of a sprite sheet, given by the entry's Icon X and Y.
            pic_position_set(select_item_bg_pic, (DynamicObject) Reflect.field(Iteam,"Icon"));
        }
    }

    // 设置右侧内容
    public virtual void set_right_contents(string str,bool b) {
        // Shows str on the right, and b switches the past mark's renderer on or off. A non-empty
        // str puts the content box at z = 4.9, while an empty one sends it to z = -1000.
        var txt = (ColorTextMain)this.transform.Find("ServicePacks_Right_Contents_ColorFont").GetComponent("ColorTextMain");
        var pastTs = this.transform.Find("ServicePacks_Right_Contents_past");
        var rightContentsBoxTs = this.transform.Find("ServicePacks_Right_Contents_Box");
        if (b) {
            pastTs.renderer.enabled = true;
        } else {
            pastTs.renderer.enabled = false;
        }
        txt.change_text(str);
        if (str != String.Empty) {
            float Z = 4.9f;
            Vector3 vtor = rightContentsBoxTs.localPosition;
            vtor.z = Z;
            rightContentsBoxTs.localPosition = vtor;
        } else {
            int Z = -1000;
            Vector3 vtor = rightContentsBoxTs.localPosition;
            vtor.z = Z;
            rightContentsBoxTs.localPosition = vtor;
        }
    }

    // 隐藏选项框
    public virtual void clean_select_item(int ItemsNums) {
        // Every slot is reset to z = 4 first, then slots at index >= ItemsNums go to z = 100.
        // ItemsNums 0 hides them all, which is how the row buttons clear the column.
        for (int i = 0; i < AllSelectItems.Count; i++) {
            Transform itemObj = (Transform) AllSelectItems[i];
            int Z = 4;
            Vector3 vtor = itemObj.transform.localPosition;
            vtor.z = Z;
            itemObj.transform.localPosition = vtor;
            if (i < ItemsNums) {
                continue;
            }
            Z = 100;
            vtor = itemObj.transform.localPosition;
            vtor.z = Z;
            itemObj.transform.localPosition = vtor;
        }
    }



    /// <summary>
    /// Parks the four reward-state objects at y = -20 through set_gameobject_show_hide.
    /// </summary>
    public virtual void init_state() {
        this.set_gameobject_show_hide("ServicePacks_GetterRewards", false);
        this.set_gameobject_show_hide("ServicePacks_IsGet_Reward_Btn", false);
        this.set_gameobject_show_hide("ServicePacks_Qualification_Progress", false);
        this.set_gameobject_show_hide("ServicePacks_Series_Cards_Nums", false);
    }


    public virtual void HxServicePacks_Type_Button(int num, bool flag,int redX,int redY,int orangeX,int orangeY) {
        // Styles type button num as selected (flag true) or not. It uses the red or the orange
        // sprite coordinates, a width of 194, SelectColor[0] or [1], and a text colour material
        // from My_Common. The UVs are rebuilt once after either branch.
        The_2D_Tile_Sprite_MeshUV spriteMuvJs = (The_2D_Tile_Sprite_MeshUV)Type_button_trans[num].GetComponent("The_2D_Tile_Sprite_MeshUV");
        Transform btn = this.Type_button_trans[num];
        Transform text = this.Type_button_trans[num].Find("text");
        if (flag) {
            spriteMuvJs.SpriteX = redX;
            spriteMuvJs.SpriteY = redY;
            spriteMuvJs.SpriteWidth = 194;
            btn.renderer.material = this.SelectColor[0];
            text.renderer.material = My_Common.get_rgb_text_color(49, 120, 0);
        } else {
            spriteMuvJs.SpriteX = orangeX;
            spriteMuvJs.SpriteY = orangeY;
            spriteMuvJs.SpriteWidth = 194;
            btn.renderer.material = this.SelectColor[1];
            text.renderer.material = My_Common.get_rgb_text_color(124, 199, 15);
        }
        spriteMuvJs.set_mesh_uv();
    }

    public virtual void Gain_Button_Statu(GameObject obj,bool flag) {
        // Switches a button between two fixed sprite positions and rebuilds its UVs.
        The_2D_Tile_Sprite_MeshUV spriteMuvJs = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        if (flag) {
            spriteMuvJs.SpriteX = 162;
            spriteMuvJs.SpriteY = 458;
        } else {
            spriteMuvJs.SpriteX = 0;
            spriteMuvJs.SpriteY = 111;
        }
        spriteMuvJs.set_mesh_uv();
    }
    
    public virtual void game_set_figure_select(int num) {
        // num 0 parks the highlight at y = -10. Row n goes to 1.2781 + (n - 1) × 0.8149187, which
        // is the slot spacing. Example: num 3 gives ≈ 2.9079.
        var figure_select_t = this.transform.Find("ServicePacks_Vertical_Select_background");
        float X = -3.561239f;
        Vector3 vtor = figure_select_t.transform.localPosition;
        vtor.x = X;
        figure_select_t.transform.localPosition = vtor;
        if (num == 0) {
            var Y = -10;
            vtor = figure_select_t.transform.localPosition;
            vtor.y = Y;
            figure_select_t.transform.localPosition = vtor;
        } else {
            var Y = 1.2781f +(num - 1) * 0.8149187f;
            vtor = figure_select_t.transform.localPosition;
            vtor.y = Y;
            figure_select_t.transform.localPosition = vtor;
        }
    }

    public virtual void set_gameobject_show_hide(string name_s, bool flag_s) {
        // Transform.Find only searches children by name or path. It sets y to 0.4885679 when
        // flag_s is true and to -20 otherwise, keeping x and z.
        var objTs = this.transform.Find(name_s);
        if (flag_s) {
            float y = 0.4885679f;
            Vector3 vtor = objTs.transform.localPosition;
            vtor.y = y;
            objTs.transform.localPosition = vtor;
        } else {
            int y = -20;
            Vector3 vtor = objTs.transform.localPosition;
            vtor.y = y;
            objTs.transform.localPosition = vtor;
        }
    }

    public virtual void pic_position_set(GameObject obj, DynamicObject p) {
        // Unboxes p's X and Y as floats and uses them as the sprite's position on its sheet.
        The_2D_Tile_Sprite_MeshUV spriteMuvJs = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        spriteMuvJs.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(p, "X"));
        spriteMuvJs.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(p, "Y"));
        spriteMuvJs.set_mesh_uv();
    }

    //设置滑轮的滑动范围
    public virtual void Set_Drag_nums(Vector3 _v) {
        // Resets the page before setting the new end edge, the reverse of the order in
        // on_HxServicePacksInfo.
        Slip sl =transform.Find("ServicePacks_Drag_Part/ServicePacks_Drag_Part_Back").GetComponent<Slip>();
        sl.reset_page_pos();
        sl.set_end_edge_pos_dis(_v);
    }

    public virtual void Main() {
    }
}
