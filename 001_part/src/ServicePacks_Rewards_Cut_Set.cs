/*
 * Keeps a pool of ten reward rows under the scroll content, cloned once in Awake. Callers fill a
 * row with Set_Item_Data, hide unused rows with clean_item and size the scroll range with
 * Drag_Vertor. Set_Item_Data reads Id, Request, Award and State from a dynamic entry and writes
 * the two texts. It sets the claim button's click layer and look from State. When isClick is set,
 * it makes the award text clickable with a check event name chosen by type. Rows are hidden by
 * moving them along z.
 */
using System.Collections;
using UnityEngine;
using System;
using Object = UnityEngine.Object;
using GameObject = UnityEngine.GameObject;
using haxe.lang;

[Serializable]
public class ServicePacks_Rewards_Cut_Set : MonoBehaviour {

    public ArrayList AllItems;
    public Transform StartPoint;
    public Transform Reward_Item;
    public Material[] button_matrial;
    [NonSerialized] static float X_start;
    /// <summary>
    /// Row spacing: each row sits Y_start above the previous one, and Drag_Vertor scales the same
    /// value.
    /// </summary>
    [NonSerialized] static float Y_start = 0.349132f;

    Common_Param_function CommonJs;

    public virtual void Awake() {
        CommonJs = Common_Param_function.Instance();
        // The pool is fixed at ten, so row indices passed to Set_Item_Data must be 0 to 9.
        Create_all_Ietm(10);
    }

    /// <summary>
    /// Each row gets a fixed x, z = 4 and y = i × Y_start - 2.307289. Example: row 3 gets ≈
    /// -1.2599.
    /// </summary>
    public virtual void Create_all_Ietm(int ItemsNums) {
        AllItems = new ArrayList();
        AllItems.Clear();
        for (int i = 0; i < ItemsNums; i++) {
            Transform itemObj = Instantiate(this.Reward_Item) as Transform;
            itemObj.parent = this.gameObject.transform;
            itemObj.gameObject.name = "Reward_Item"+(i);
            float x = -3.838017f;
            Vector3 vtor = itemObj.localPosition;
            vtor.x = x;
            itemObj.localPosition = vtor;
            float y = i * Y_start - 2.307289f + 0;
            vtor = itemObj.localPosition;
            vtor.y = y;
            itemObj.localPosition = vtor;
            int Z=4;
            vtor = itemObj.localPosition;
            vtor.z = Z;
            itemObj.localPosition = vtor;
            AllItems.Add(itemObj);
        }
    }

    // 设置滚动条Item的数据
    public virtual void Set_Item_Data(int num, DynamicObject e, bool isClick, int type) {
        // num must index AllItems.
        Transform itemTs = (Transform)AllItems[num];

        GameObject Gain_Reward_Btn_Obj = itemTs.FindChild("ServicePacks_RewardsContents_Get_Rewards_Btn").gameObject;
        ServicePacks_Gain_Reward_Click ServicePacks_Gain_Reward_Click_Js = (ServicePacks_Gain_Reward_Click)Gain_Reward_Btn_Obj.GetComponent("ServicePacks_Gain_Reward_Click");
        // The entry's Id goes to the claim button here, and also to the award text when isClick is
        // set.
        ServicePacks_Gain_Reward_Click_Js.RewardId = Reflect.field(e, "Id");
        GuiButton guiButton=(GuiButton)Gain_Reward_Btn_Obj.GetComponent("GuiButton");
        GameObject Gain_Reward_Btn_Text_Obj = Gain_Reward_Btn_Obj.transform.FindChild("ServicePacks_RewardsContents_Get_Rewards_Btn_text").gameObject;
        
        // 设置领取条件文本
        GameObject item_left_text_Obj = itemTs.FindChild("ServicePacks_RewardsContents_left_Description_Text").gameObject;
        // Concatenating string.Empty turns the field into text, and a null field gives an empty
        // string.
        set_gameobject_text_contents(item_left_text_Obj, Reflect.field(e,"Request") + string.Empty);
        // 设置领取奖品文本
        GameObject item_right_text_Obj = itemTs.FindChild("ServicePacks_RewardsContents_middle_Description_Text").gameObject;
        set_gameobject_text_contents(item_right_text_Obj, Reflect.field(e,"Award") + string.Empty);

        GameObject ServicePacks_RewardsContents_middle_Description_Text_Obj = itemTs.FindChild("ServicePacks_RewardsContents_middle_Description_Text").gameObject;
        GuiButton middle_Description_Btn = (GuiButton)ServicePacks_RewardsContents_middle_Description_Text_Obj.GetComponent("GuiButton");
        ServicePacks_Check_VIP_Gift_Info ServicePacks_CVG_Js = (ServicePacks_Check_VIP_Gift_Info)ServicePacks_RewardsContents_middle_Description_Text_Obj.GetComponent("ServicePacks_Check_VIP_Gift_Info");
        object state=Reflect.field(e, "State");  
        // IN_PROGRESS gives click layer 0 and the false look, and COMPLETED gives layer 1 and the
        // true look. Any other state leaves the button as it was.
        if (object.Equals(state, "IN_PROGRESS")) {
            guiButton.MyClickLayer=0;
            this.Item_Gain_Button_Statu(Gain_Reward_Btn_Obj,Gain_Reward_Btn_Text_Obj,false);
        }else if(object.Equals(state, "COMPLETED")) {
            guiButton.MyClickLayer=1;
            this.Item_Gain_Button_Statu(Gain_Reward_Btn_Obj,Gain_Reward_Btn_Text_Obj,true);
        }
        
        // type 0 sets CheckVIPInfo and any other type sets CheckInfo, the name
        // ServicePacks_Init.on_HxServicePacksInfo handles with its tip box.
        if (isClick) {
            middle_Description_Btn.MyClickLayer=1;
            ServicePacks_CVG_Js.CheckId = Reflect.field(e,"Id");
            if (type == 0) {
                ServicePacks_CVG_Js.EventThingsName = "CheckVIPInfo";
            } else {
                ServicePacks_CVG_Js.EventThingsName = "CheckInfo";
            }
        } else {
            middle_Description_Btn.MyClickLayer=0;
        }
    }



    // 滚动条向下拖动的距离
    public virtual Vector3 Drag_Vertor(int length) {
        // Example: length 5 gives y = 5 × 0.349132 = 1.74566.
        return new Vector3(0, Y_start * length, 0);
    }

    //隐藏滚动条的Item
    public virtual void clean_item(int ItemsNums) {
        // Resets every row to z = 0, then pushes rows at index >= ItemsNums to z = 100, so
        // clean_item(0) hides all ten. Shown rows end at z = 0, not the 4 set at creation.
        for (int i = 0; i < AllItems.Count; i++) {
            Transform itemObj = (Transform) AllItems[i];
            int Z = 0;
            Vector3 vtor = itemObj.transform.localPosition;
            vtor.z = Z;
            itemObj.transform.localPosition = vtor;
            if (i < ItemsNums) {
                continue;
            }

            Z = 100;
            vtor =itemObj.transform.localPosition;
            vtor.z = Z;
            itemObj.transform.localPosition = vtor;
        }
    }

    public virtual void set_gameobject_text_contents(GameObject obj,string text_s) {
        TextMesh text_mesh = null;
        text_mesh = (TextMesh)obj.GetComponent(typeof(TextMesh));
        text_mesh.text = text_s;
    }

    // 物品领取按钮状态设置
    public virtual void Item_Gain_Button_Statu(GameObject obj,GameObject textObj,bool flag) {
        // flag true picks one sprite region and size and a text colour (49, 120, 0). false picks
        // another region and size and the colour (229, 229, 229). The UVs are rebuilt after either
        // branch.
        The_2D_Tile_Sprite_MeshUV itembuttonMUVJS = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        MeshRenderer render = (MeshRenderer)textObj.GetComponent(typeof(MeshRenderer));
        
        if (flag) {
            render.renderer.material = CommonJs.get_rgb_text_color_mask(49, 120, 0);
            itembuttonMUVJS.SpriteX = 838;
            itembuttonMUVJS.SpriteY = 70;
            itembuttonMUVJS.SpriteWidth = 151;
            itembuttonMUVJS.SpriteHeight = 69;
        } else {
            render.renderer.material = CommonJs.get_rgb_text_color_mask(229, 229, 229);
            itembuttonMUVJS.SpriteX = 839;
            itembuttonMUVJS.SpriteY = 286;
            itembuttonMUVJS.SpriteWidth = 146;
            itembuttonMUVJS.SpriteHeight = 65;
        }
        itembuttonMUVJS.set_mesh_uv();
    }

    public virtual void Gain_Button_Statu(GameObject obj, bool flag) {
        // Toggles between two fixed sprite positions on this sheet, then rebuilds the UVs.
        The_2D_Tile_Sprite_MeshUV spriteMuvJs = (The_2D_Tile_Sprite_MeshUV)obj.GetComponent("The_2D_Tile_Sprite_MeshUV");
        if (flag) {
            spriteMuvJs.SpriteX = 398;
            spriteMuvJs.SpriteY = 45;
        } else {
            spriteMuvJs.SpriteX = 301;
            spriteMuvJs.SpriteY = 45;
        }
        spriteMuvJs.set_mesh_uv();
    }

    public virtual void Main() {
    }
}
