/*
 * Shows the 3D model and title badges of the player picked in the ranking list. It reacts to
 * rank_page_on_tip_clicked_model_show, which carries the ModelName, WingInfo and HeroTitleList
 * fields. It replaces any earlier doll with a new C_PeopleDoll built under the viewer, then
 * updates up to three title sprites. The DestroyPeopleDoll notification removes the current doll
 * on its own.
 */
using UnityEngine;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;
using haxe.lang;

[Serializable]
public class M_RankingRole : MonoBehaviour
{
    public ViewBase Viewer;
    public NotificationCenter Msger;
    
    private Transform NowRole;
    private int MyLayer = 8;
    /// <summary>
    /// The doll currently on display, destroyed and replaced on each model_show notification.
    /// </summary>
    private C_PeopleDoll c_PeopleDoll;
    
    public new virtual void Start()
    {
        M_RankingRole temp_this = this;
        temp_this.init();
        AddEventListeners();
    }
    
    public virtual void AddEventListeners()
    {
        Msger.AddObserver(this, "rank_page_on_tip_clicked_model_show");
        Msger.AddObserver(this, "DestroyPeopleDoll");
    }
    
    private void init()
    {
    }
    
    private void rank_page_on_tip_clicked_model_show(Notification e)
    {
        M_RankingRole temp_this = this;
        System.Object temp_data = e.data;
        DynamicObject model_info = (DynamicObject) RuntimeServices.Coerce(temp_data, typeof(DynamicObject));
        string model_name = RuntimeServices.Coerce(Reflect.field(model_info, "ModelName"), typeof(string)) as string;
        System.Object WingInfo = Reflect.field(model_info, "WingInfo");
        System.Object HeroTitleList = Reflect.field(model_info, "HeroTitleList");
        temp_this.role_model_create(model_name, WingInfo);
        temp_this.role_title_show(HeroTitleList);
    }
    
    private void role_model_create(string _role_name, System.Object _wingInfo)
    {
        M_RankingRole temp_this = this;
        // The old doll is destroyed first so only one model is shown at a time.
        temp_this.DestroyPeopleDoll(null);
        // 每次开启排行榜页面都新增模型
        c_PeopleDoll = new C_PeopleDoll();
        c_PeopleDoll.Build(null, _role_name, Viewer.transform);
        M_PeopleDoll temp_newROLE = c_PeopleDoll.Modeler;
        
        // The doll is stripped to a bare display model: no blood bar, an empty name and the idle
        // animation.
        temp_newROLE.HideBloodBar();
        temp_newROLE.SetName(string.Empty);
        temp_newROLE.Play("idle");
        
        Role_Operation.change_layer(9, temp_newROLE.Viewer.Model3D.transform);
        
        // A fixed scale and local position place the model relative to the parent transform passed
        // to Build.
        temp_newROLE.Viewer.transform.localScale = new Vector3(1.7f, 1.7f, 1.7f);
        temp_newROLE.Viewer.transform.localPosition = new Vector3(0.5870452f, 3.1f, 5);
        
        int temp_rotation_z = 180;
        Quaternion temp_localRotation = temp_newROLE.Viewer.Model3D.localRotation;
        // 用来旋转的
        Quaternion localRotation;
        temp_localRotation.z = temp_rotation_z;
        localRotation = temp_newROLE.Viewer.Model3D.localRotation = temp_localRotation;
        
        int wing_id;
        
        // Without wing data no wing is set; a code outside the known list gives wing id 0.
        if (!RuntimeServices.EqualityOperator(null, _wingInfo))
        {
            wing_id = temp_this.set_wing_ID(RuntimeServices.Coerce(Reflect.field(_wingInfo, "code"), typeof(string)) as string);
            temp_newROLE.SetWing(wing_id);
        }
    }
    
    /// <summary>
    /// Also called with null by role_model_create, and does nothing when no doll has been built
    /// yet.
    /// </summary>
    private void DestroyPeopleDoll(Notification e)
    {
        if (!RuntimeServices.EqualityOperator(null, c_PeopleDoll))
        {
            ((ControlBase) c_PeopleDoll).Destroy();
        }
    }
    
    private void role_wing_show(System.Object _data)
    {
        if (!RuntimeServices.EqualityOperator(_data, null))
        {
        }
    }
    
    private void role_title_show(System.Object title_info)
    {
        M_RankingRole temp_this = this;
        temp_this.set_title_info(title_info);
    }
    
    private void set_title_info(System.Object title_list)
    {
        int titleLength = 0;
        
        // The title list may arrive as null or as the string "null"; both count as no titles.
        if (title_list != null && !RuntimeServices.EqualityOperator("null", title_list))
        {
            titleLength = HxArray.getLength((title_list as Array));
        }
        
        // With no titles, title0 is shown with its current sprite and the loop starts at 1 so it
        // is not hidden again.
        if (titleLength == 0)
        {
            Viewer.HashMap["title0"].GameObj.renderer.enabled = true;
        }
        else
        {
            Viewer.HashMap["title0"].GameObj.renderer.enabled = false;
        }
        
        // Three title slots: with two titles, title0 and title1 get their sprite cells from X and
        // Y and title2 is hidden; titles beyond the third are ignored.
        for (int i = titleLength == 0 ? 1 : 0; i < 3; i++)
        {
            if (i < titleLength)
            {
                DynamicObject temp_title_info = RuntimeServices.Coerce(HxArray.getChildByIndex((title_list as Array), i), typeof(DynamicObject)) as DynamicObject;
                
                The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(Viewer.HashMap[RuntimeServices.op_Addition("title", i)].GameObj, RuntimeServices.UnboxSingle(Reflect.field(temp_title_info, "X")), RuntimeServices.UnboxSingle(Reflect.field(temp_title_info, "Y")));
                Viewer.HashMap[RuntimeServices.op_Addition("title", i)].GameObj.renderer.enabled = true;
            }
            else
            {
                Viewer.HashMap[RuntimeServices.op_Addition("title", i)].GameObj.renderer.enabled = false;
            }
        }
    }

    /// <summary>
    /// Maps wing codes "ks:001" to "ks:016" onto 1 to 16, so "ks:007" gives 7; any other string, or
    /// null, leaves the default 0.
    /// </summary>
    private int set_wing_ID(string name)
    {
        int wing_id = default (int);
        switch(name)
        {
            case "ks:001": wing_id = 1;break;
            case "ks:002": wing_id = 2;break;
            case "ks:003": wing_id = 3;break;
            case "ks:004": wing_id = 4;break;
            case "ks:005": wing_id = 5;break;
            case "ks:006": wing_id = 6;break;
            case "ks:007": wing_id = 7;break;
            case "ks:008": wing_id = 8;break;
            case "ks:009": wing_id = 9;break;
            case "ks:010": wing_id = 10;break;
            case "ks:011": wing_id = 11;break;
            case "ks:012": wing_id = 12;break;
            case "ks:013": wing_id = 13;break;
            case "ks:014": wing_id = 14;break;
            case "ks:015": wing_id = 15;break;
            case "ks:016": wing_id = 16;break;
        }
        return wing_id;
    }
}
