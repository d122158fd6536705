/*
 * Drives one row of a ranking list. The row learns its index through setNum, and every row listens
 * on the same shared Msger, so each handler first checks that the incoming index matches its own.
 * setItemInfo fills the row's five text fields and rank badge, and stores the data kept in p and
 * model_info. A click on the row posts a Left_click event, highlights the row through itemSelected
 * and opens a C_ClickMenu whose replies come back to ClickMenu_Click. set_drag_back must be called
 * for clicks to reach on_button_click, and setItemInfo must run before a click because the click
 * reads p.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using haxe.lang;

[Serializable]
public class M_RankingItem : MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    
    /// <summary>
    /// Menu created on each accepted click and destroyed in ClickMenu_Click once a reply for this
    /// row arrives.
    /// </summary>
    private C_ClickMenu c_clickMenu;
    /// <summary>
    /// Row index, defaulting to 0 until setNum is called; it is compared with the status field in
    /// setItemInfo and with the ids carried by itemSelected and by menu replies.
    /// </summary>
    private int num = 0;
    /// <summary>
    /// Data for the player shown in this row, rebuilt by set_Prop_param on each matching
    /// setItemInfo; an Id of "-1" marks an empty row.
    /// </summary>
    private DynamicObject p = null;
    /// <summary>
    /// Model name, wing and title data of this row's player, overwritten in place by
    /// set_clicked_model_info and sent whole when the row is selected.
    /// </summary>
    private DynamicObject model_info = new DynamicObject();
    
    public new virtual void Start()
    {
        M_RankingItem temp_this = this;
        temp_this.init();
        AddEventListeners();
    }
    
    public virtual void AddEventListeners()
    {
        Viewer.HashMap["btn_select"].Button.AddObserver(this, "on_release");
        // Every row registers for the same notifications, which is why the handlers below filter
        // by num.
        Msger.AddObserver(this, "setItemInfo");
        Msger.AddObserver(this, "itemSelected");
        Msger.AddObserver(this, "rank_page_on_tip_clicked_selected_show");
        Msger.AddObserver(this, "ClickMenu_Click");
    }
    
    private void init()
    {
    }
    
    /// <summary>
    /// Hooks the row's ButtonMove so its click calls on_button_click, hands it the drag-back object
    /// and turns dragging off.
    /// </summary>
    public new virtual void set_drag_back(GameObject _dragBackObj)
    {
        ButtonMove temp_buttonMove = (ButtonMove) Viewer.HashMap["btn_select"].GameObj.GetComponent(typeof(ButtonMove));
        temp_buttonMove.AddObserver(this, "on_button_click");
        
        temp_buttonMove.set_drag_back(_dragBackObj);
        temp_buttonMove.BtnCanDrag = false;
    }
    
    private void setItemInfo(Notification e)
    {
        M_RankingItem temp_this = this;
        System.Object data = e.data;
        
        int status = RuntimeServices.UnboxInt32(Reflect.field(data, "status"));
        
        // 只有状态相同的时候才显示
        if (status != num)
        {
            return;
        }
        
        string temp_rank_sort_text = null;
        
        int rank_code = 0;
        
        // itemInfo is a flat array: index 0 is the rank, indexes 0 to 4 fill the five text fields,
        // index 5 becomes the player Id, and indexes 6 to 8 are the model name, wing and title
        // list.
        System.Object item_info = Reflect.field(data, "itemInfo");
        
        // colorInfo holds one quality value per text field, indexes 0 to 4, which ColorFont uses
        // to color each string.
        System.Object color_info = Reflect.field(data, "colorInfo");
        
        // When flag is false the row is cleared: the texts are emptied, the button gets click
        // layer 0 and p is reset with Id "-1".
        bool flag = RuntimeServices.UnboxBoolean(Reflect.field(data, "flag"));
        
        // 选择显示哪一个属性
        int button_v = RuntimeServices.UnboxInt32(Reflect.field(data, "button_v"));
        
        // The rank badge and model info are only updated when itemInfo is present; otherwise
        // rank_code stays 0 and no auto-selection happens.
        if (!RuntimeServices.EqualityOperator(item_info, null))
        {
            rank_code = RuntimeServices.UnboxInt32(HxArray.getChildByIndex((item_info as Array), 0));
            
            // 显示榜首标志
            Transform temp_icon_ranking = Viewer.HashMap["icon_ranking"].GameObj.transform;
            temp_this.rank_page_set_rank_bmp(temp_icon_ranking, rank_code);
            
            temp_this.set_clicked_model_info(HxArray.getChildByIndex((item_info as Array), 6), HxArray.getChildByIndex((item_info as Array), 7), HxArray.getChildByIndex((item_info as Array), 8));
        }
        
        Transform btn_select = null;
        Transform temp_text = null;
        
        // Passes 1 to 5 fill text1 to text5, and pass 6 builds p from item index 5 after the sort
        // text has been picked. For example, with button_v 3 and flag true, text3 shows item[2]
        // and p gets Id item[5] and Name item[2].
        for (int i = 1; i < 7; i++)
        {
            btn_select = Viewer.HashMap["btn_select"].GameObj.transform;
            
            if (i < 6)
            {
                temp_text = Viewer.HashMap[RuntimeServices.op_Addition("text", i)].GameObj.transform;
                // Keeps the value of the column chosen by button_v as the player Name; if button_v
                // is outside 1 to 5 the Name stays null.
                if (i == button_v)
                {
                    if (flag)
                    {
                        temp_rank_sort_text = RuntimeServices.op_Addition(string.Empty, HxArray.getChildByIndex((item_info as Array), i - 1));
                    }
                }
                
                if (flag)
                {
                    ((TextMesh) temp_text.GetComponent(typeof(TextMesh))).text = ColorFont.getColorTextByQuality((string) RuntimeServices.Coerce(HxArray.getChildByIndex((color_info as Array), i - 1), typeof(string)), HxArray.getChildByIndex((item_info as Array), i - 1).ToString());
                    
                    // The same click layer is written on each of the five passes, so only flag
                    // decides the final value: 1 for a filled row, 0 for an empty one.
                    Viewer.HashMap["btn_select"].Button.MyClickLayer = 1;
                }
                else
                {
                    ((TextMesh) temp_text.GetComponent(typeof(TextMesh))).text = string.Empty;
                    
                    Viewer.HashMap["btn_select"].Button.MyClickLayer = 0;
                }
            }
            else
            {
                if (flag)
                {
                    temp_this.set_Prop_param(Std.@string(HxArray.getChildByIndex((item_info as Array), i - 1)), temp_rank_sort_text);
                }
                else
                {
                    temp_this.set_Prop_param("-1", string.Empty);
                }
            }
        }
        
        // The top-ranked row selects itself after loading, which highlights it and shows its model
        // without a click.
        if (rank_code == 1)
        {
            Msger.PostNotification(this, "itemSelected", num);
        }
    }
    
    private void createClickMenu()
    {
        c_clickMenu = new C_ClickMenu();
        c_clickMenu.Build(Msger);
        M_ClickMenu temp_m_clickMenu = c_clickMenu.modeler.GetComponent<M_ClickMenu>();
        // ClickMenu_Click maps keys 0 to 3 to ViewEquip, AddFriend, Chat and Invite, the same
        // order as these labels.
        String[] menuList = new String[] { "查看装备", "加为好友", "私聊", "联盟邀请" };
        // The menu is placed at the row viewer's position pushed 47 units along z, and num is
        // passed along so the reply can be matched to this row.
        temp_m_clickMenu.setMenu(menuList, ((Behaviour) Viewer).transform.position + new Vector3(0, 0, 47), num);
    }
    
    /// <summary>
    /// Menu replies arrive as an array of the chosen key and the row index; rows other than the one
    /// that opened the menu ignore them.
    /// </summary>
    private void ClickMenu_Click(Notification e)
    {
        System.Object postData = e.data;
        
        UnityScript.Lang.Array temp_array = (postData as UnityScript.Lang.Array);
        
        if (RuntimeServices.EqualityOperator(temp_array[1], num))
        {
            DynamicObject send_info = new DynamicObject();
            
            System.Object menukey = temp_array[0];
            
            // Key -1 only restores click layer 1 before the menu is destroyed.
            if (RuntimeServices.EqualityOperator(menukey, (-1)))
            {
                ClickLayer.NowClickLayer = 1;
            }
            else if (RuntimeServices.EqualityOperator(menukey, 0))
            {
                // View equipment and chat also hide the ranking view, while add friend and invite
                // leave it open; all four send p as EventParam to the default center.
                Msger.PostNotification(this, "RankingHide", null);
                Reflect.setField(send_info, "EventType", "click");
                Reflect.setField(send_info, "EventNode", "GameContainer");
                Reflect.setField(send_info, "EventFrom", "UIGameContainer");
                Reflect.setField(send_info, "EventThingsName", "ViewEquip");
                Reflect.setField(send_info, "EventParam", p);
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", send_info);
            }
            else if (RuntimeServices.EqualityOperator(menukey, 1))
            {
                Reflect.setField(send_info, "EventType", "click");
                Reflect.setField(send_info, "EventNode", "GameContainer");
                Reflect.setField(send_info, "EventFrom", "UIGameContainer");
                Reflect.setField(send_info, "EventThingsName", "AddFriend");
                Reflect.setField(send_info, "EventParam", p);
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", send_info);
            }
            else if (RuntimeServices.EqualityOperator(menukey, 2))
            {
                Msger.PostNotification(this, "RankingHide", null);
                ClickLayer.NowClickLayer = 1;
                Reflect.setField(send_info, "EventType", "click");
                Reflect.setField(send_info, "EventNode", "GameContainer");
                Reflect.setField(send_info, "EventFrom", "UIGameContainer");
                Reflect.setField(send_info, "EventThingsName", "Chat");
                Reflect.setField(send_info, "EventParam", p);
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", send_info);
            }
            else if (RuntimeServices.EqualityOperator(menukey, 3))
            {
                Reflect.setField(send_info, "EventType", "click");
                Reflect.setField(send_info, "EventNode", "GameContainer");
                Reflect.setField(send_info, "EventFrom", "UIGameContainer");
                Reflect.setField(send_info, "EventThingsName", "Invite");
                Reflect.setField(send_info, "EventParam", p);
                NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", send_info);
            }
            
            // The menu is destroyed after every reply that matches this row, whatever the key.
            c_clickMenu.Destroy();
        }
    }
    
    private void on_button_click()
    {
        M_RankingItem temp_this = this;
        // Acts only for filled rows (Id not "-1") and for players whose Id differs from
        // HxRoleUser.getUserId, so clicking one's own entry does nothing.
        if (!RuntimeServices.EqualityOperator(Reflect.field(p, "Id"), "-1") && !RuntimeServices.EqualityOperator(Reflect.field(p, "Id"), HxRoleUser.getUserId()))
        {
            DynamicObject onClickInfo = new DynamicObject();
            Reflect.setField(onClickInfo, "EventType", "click");
            Reflect.setField(onClickInfo, "EventNode", "Ranking");
            Reflect.setField(onClickInfo, "EventFrom", "UIRankingEquip");
            Reflect.setField(onClickInfo, "EventThingsName", "Left_click");
            // set_pos_param writes the row's position into p as POS before p is sent.
            temp_this.set_pos_param();
            Reflect.setField(onClickInfo, "EventParam", p);
            NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", onClickInfo);
            
            // 点击显示白色背景图
            Msger.PostNotification(this, "itemSelected", num);
            
            // 调出子菜单
            temp_this.createClickMenu();
            
            // Click layer 3 is set while the menu is open; ClickMenu_Click sets it back to 1 for
            // keys -1 and 2.
            ClickLayer.NowClickLayer = 3;
        }
    }
    
    /// <summary>
    /// Runs on every row for each selection: the matching row shows its highlight and posts its
    /// model_info for the role view, and all others hide theirs, so one row stays highlighted.
    /// </summary>
    private void itemSelected(Notification e)
    {
        int itemId = RuntimeServices.UnboxInt32(e.data);
        if (itemId == num)
        {
            Viewer.HashMap["selected"].GameObj.renderer.enabled = true;
            Msger.PostNotification(this, "rank_page_on_tip_clicked_model_show", model_info);
        }
        else
        {
            Viewer.HashMap["selected"].GameObj.renderer.enabled = false;
        }
    }
    
    /// <summary>
    /// Ranks 1 to 3 move the badge's UV to a different cell of the sprite sheet and show it; any
    /// other rank, including 0 when itemInfo is missing, hides the badge.
    /// </summary>
    private void rank_page_set_rank_bmp(Transform _bmp, int rank_num)
    {
        // 前三名会显示排名标志
        if (rank_num == 1)
        {
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(_bmp.gameObject, 784, 2);
            _bmp.renderer.enabled = true;
        }
        else if (rank_num == 2)
        {
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(_bmp.gameObject, 821, 2);
            _bmp.renderer.enabled = true;
        }
        else if (rank_num == 3)
        {
            The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(_bmp.gameObject, 859, 2);
            _bmp.renderer.enabled = true;
        }
        else
        {
            _bmp.renderer.enabled = false;
        }
    }
    
    /// <summary>
    /// Must be called before setItemInfo arrives, since num decides which status this row accepts.
    /// </summary>
    public virtual void setNum(int _num)
    {
        num = _num;
    }
    
    /// <summary>
    /// Replaces p with a fresh object, so POS from an earlier click is dropped; WindId is always
    /// 12.
    /// </summary>
    private void set_Prop_param(string _id, string _name)
    {
        int _wind = 12;
        p = new DynamicObject();
        Reflect.setField(p, "Id", _id);
        Reflect.setField(p, "Name", _name);
        Reflect.setField(p, "WindId", _wind);
    }
    
    /// <summary>
    /// The name is coerced to string, while wing and title data are stored as given and read back
    /// by the role view when the row is selected.
    /// </summary>
    private void set_clicked_model_info(System.Object _name, System.Object WingInfo, System.Object HeroTitleList)
    {
        string model_name = RuntimeServices.Coerce(_name, typeof(string)) as string;
        Reflect.setField(model_info, "ModelName", model_name);
        Reflect.setField(model_info, "WingInfo", WingInfo);
        Reflect.setField(model_info, "HeroTitleList", HeroTitleList);
    }
    
    /// <summary>
    /// Copies the row's world position into p. A y at or above 3.283024 is lowered by 1, so y 3.5
    /// becomes 2.5 while y 3.0 stays 3.0. Requires p to exist, which setItemInfo ensures.
    /// </summary>
    private void set_pos_param()
    {
        Vector3 pos = this.transform.position;
        
        DynamicObject dynamicPos = new DynamicObject();
        Reflect.setField(dynamicPos, "X", pos.x);
        if (!(pos.y >= 3.283024f))
        {
            Reflect.setField(dynamicPos, "Y", pos.y);
        }
        else
        {
            Reflect.setField(dynamicPos, "Y", pos.y - 1);
        }
        Reflect.setField(dynamicPos, "Z", pos.z);
        
        Reflect.setField(p, "POS", dynamicPos);
    }
}
