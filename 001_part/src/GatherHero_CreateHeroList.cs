/*
 * Builds the grid of hero entries for one chapter when the chapter-done notification arrives, and
 * reports how much vertical room the list needs. on_GatherHero_Chapter_Done first calls
 * destoryHeroList, which parks every pooled entry at DisAppearPoint and rewinds NowArrayIndex. It
 * then takes one entry per hero record from create_hero_info, which reuses pooled objects before
 * instantiating new ones. Each entry is filled from its record and laid out six per row. The
 * result is posted in the shared sendEv object, and on_GatherHero_List_Hide parks the entries and
 * posts a list width of 0.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GatherHero_CreateHeroList : GatherHero_Hero_Info_Base
{
    // Hero Param
    public GameObject HeroSubInfo;
    public GameObject StartPoint;
    
    /// <summary>
    /// Grid spacing in world units: each entry sits HeroDisX right of the previous one, and every
    /// full row moves the next row HeroDisY along y.
    /// </summary>
    private float HeroDisX = 1.1f;
    private float HeroDisY = 1.34f;
    private float EachLineHeroNum = 6;  //每一行显示的英雄数量
    private ArrayList AllHeroInfo = new ArrayList();  //本次所有的英雄组件引用
    
    public GameObject SlipBar;
    public GameObject Slipback;
    
    public Transform ChapterContainer_T;
    /// <summary>
    /// Next pool slot to hand out. It is rewound to 0 by destoryHeroList and advanced by
    /// create_hero_info, so it equals the number of entries in use.
    /// </summary>
    private int NowArrayIndex = 0;
    
    private GatherHero gatherHero;
    /// <summary>
    /// Entries not in use are moved here instead of being destroyed, so they can be handed out
    /// again.
    /// </summary>
    private Vector3 DisAppearPoint = new Vector3(-100000,-1111,0);
    /// <summary>
    /// Becomes true after the first chapter list is posted, so only that first post carries
    /// hasFirstSet = true.
    /// </summary>
    private bool hasFirstSet = false;
    /// <summary>
    /// One object is reused for every posted notification, and its fields are overwritten on each
    /// post.
    /// </summary>
    private  haxe.lang.DynamicObject sendEv = new  haxe.lang.DynamicObject();
    
    public override void  Awake()
    {
        base.Awake();
        // GatherHero is looked up on the same GameObject, and its current chapter number is read
        // whenever the list is posted.
        gatherHero = (GatherHero)transform.GetComponent("GatherHero");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_GatherHero_Chapter_Done");
        NotificationCenter.DefaultCenter().AddObserver(this, "on_GatherHero_List_Hide");
    }
    
    
    public virtual void  on_GatherHero_Chapter_Done(Notification _param)
    {
        // The data must carry HeroInfo, the array of hero records, and ChapterNum, which picks the
        // child "Chapter_Number_Title" plus that number under ChapterContainer_T.
        haxe.lang.DynamicObject res = (haxe.lang.DynamicObject) _param.data;
        Array HeroInfo = ((Array)Reflect.field( res,"HeroInfo"));
        float height = HxArray.getLength(HeroInfo);
        // Parks all pooled entries and rewinds the pool before new ones are handed out, so entries
        // from the previous chapter are reused.
        destoryHeroList();
        
        //生成新的英雄列表
        
        Transform Hero_Container = ChapterContainer_T.FindChild("Chapter_Number_Title"+Reflect.field( res,"ChapterNum"));
        Transform startPoint = Hero_Container.FindChild("Chapter_StartPoint");
        float total_height = 0;
        Vector3 temp_pos = startPoint.transform.position;
        
        for (int i = 0; i < height; i++)
        {
            GameObject temp_go = create_hero_info(temp_pos);
            // Unity's parent setter keeps the world position just assigned, so the entry stays at
            // its grid slot.
            temp_go.transform.parent = Hero_Container;
            GatherHero_EachHeroInfo temp_com = (GatherHero_EachHeroInfo)temp_go.GetComponent("GatherHero_EachHeroInfo");
            // HeroId is the record's index in HeroInfo.
            temp_com.HeroId = i;
            
            
            temp_com.HeroInfo  = ((haxe.lang.DynamicObject)HxArray.getChildByIndex(HeroInfo, i));
            
            
            //--更改对应状态UI显示
            //默认 全部隐藏
            Transform GatherHero_status = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_status");
            Transform GatherHero_status_Text = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_status_Text"); 
            // Every indicator is hidden first, because a pooled entry still shows whatever the
            // previous chapter set.
            GatherHero_status.renderer.enabled = false;
            GatherHero_status_Text.renderer.enabled = false;
            
            Transform GatherHero_status_Buy = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_status_Buy");
            Transform GatherHero_status_Text_Buy = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_status_Text_Buy"); 
            GatherHero_status_Buy.renderer.enabled = false;
            GatherHero_status_Text_Buy.renderer.enabled = false;
            
            Transform GatherHero_HeadBackShield = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_HeadBackShield");
            Transform GatherHero_HeadBackShieldLock = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_HeadBackShieldLock"); 
            GatherHero_HeadBackShield.renderer.enabled = false;
            GatherHero_HeadBackShieldLock.renderer.enabled = false;
            
            
            //通过状态 显示对应状态显示
            if (Boo.Lang.Runtime.RuntimeServices.ToBool(Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"IsGather")))
            {
                GatherHero_status.renderer.enabled = true;
                GatherHero_status_Text.renderer.enabled = true;
            }
            //状态 -1 没有通过  -2 未解锁
            else
            {
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"HeroStatus"), -1))
                    GatherHero_status_Buy.renderer.enabled = true;
                else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"HeroStatus"), -2))
                {
                    GatherHero_HeadBackShield.renderer.enabled = true;
                    GatherHero_HeadBackShieldLock.renderer.enabled = true;
                }
            }
            
            
            
            // 星星UI显示
            
            Transform GatherHero_Star1 = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_Star").FindChild("GatherHero_Star1");
            The_2D_Tile_Sprite_MeshUV Star_uv_com = (The_2D_Tile_Sprite_MeshUV)GatherHero_Star1.GetComponent("The_2D_Tile_Sprite_MeshUV");
            
            Transform GatherHero_Star2 = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_Star").FindChild("GatherHero_Star2");
            The_2D_Tile_Sprite_MeshUV Star_uv_com2 = (The_2D_Tile_Sprite_MeshUV)GatherHero_Star2.GetComponent("The_2D_Tile_Sprite_MeshUV");
            
            Transform GatherHero_Star3 = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_Star").FindChild("GatherHero_Star3");
            The_2D_Tile_Sprite_MeshUV Star_uv_com3 = (The_2D_Tile_Sprite_MeshUV)GatherHero_Star3.GetComponent("The_2D_Tile_Sprite_MeshUV");
            
            //默认关闭
            Star_uv_com.SpriteX = 297;  Star_uv_com.SpriteY = 0;
            Star_uv_com2.SpriteX = 297; Star_uv_com2.SpriteY = 0;
            Star_uv_com3.SpriteX = 297; Star_uv_com3.SpriteY = 0;
            
            
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"HeroStatus"), 1))
                Star_uv_com.SpriteX = 235;
            else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"HeroStatus"), 2))
            {
                Star_uv_com.SpriteX = 235;
                Star_uv_com2.SpriteX = 235;
            }
            else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"HeroStatus"), 3))
            {
                Star_uv_com.SpriteX = 235;
                Star_uv_com2.SpriteX = 235;
                Star_uv_com3.SpriteX = 235;
            }
            
            Star_uv_com.set_mesh_uv();
            Star_uv_com2.set_mesh_uv();
            Star_uv_com3.set_mesh_uv();
            
            
            //英雄头像
            Transform HeroHead = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_HeroHead");
            The_2D_Tile_Sprite_MeshUV HeroHead_uv = (The_2D_Tile_Sprite_MeshUV)HeroHead.GetComponent("The_2D_Tile_Sprite_MeshUV");
            // The head sprite cell comes from the record's Coordinate.X and Coordinate.Y, unboxed
            // as floats.
            HeroHead_uv.SpriteX = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"Coordinate"),"X"));
            HeroHead_uv.SpriteY = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(Reflect.field(Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"Coordinate"),"Y"));
            HeroHead_uv.set_mesh_uv();
            
            
            
            //设置名字和品质
            Transform heroname = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_Text_Name");
            TextMesh _text = (TextMesh)heroname.GetComponent(typeof(TextMesh));
            _text.text = ( string)Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"HeroName");
            
            // The name's material comes from the base class's get_Materials_Grade, given the score
            // transform, true and the record's Quality.
            heroname.renderer.material = get_Materials_Grade(temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_Hero_Score"), true, (string)Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"Quality"));
            
            
            
            //设置英魂数量和是否有强化等级
            Transform NeedCount = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_Need_Count_Text");
            ((TextMesh)NeedCount.GetComponent(typeof(TextMesh)) as TextMesh).text = Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"GesteBuy").ToString();
            Transform StrengthLev = temp_go.transform.FindChild("GatherHero_Container").FindChild("GatherHero_Strengthen_Text");
            TextMesh num = (TextMesh)StrengthLev.GetComponentInChildren(typeof(TextMesh));
            // A missing StrengthLev leaves this text as it was. A value of 3 shows "+3", and 0 or
            // less clears it.
            if (Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"StrengthLev") != null)
            {
                int lev = Std.@int(Boo.Lang.Runtime.RuntimeServices.UnboxDouble(Reflect.field(HxArray.getChildByIndex(HeroInfo, i),"StrengthLev")));
                if (lev > 0)
                {
                    num.text = "+" + lev;
                }
                else num.text = string.Empty;
            }
            
            
            // With 8 records, entries 0 to 5 sit at x offsets 0, 1.1 up to 5.5. After entry 5, x
            // returns to the start, y grows by 1.34 and total_height becomes 1.34, and entries 6
            // and 7 fill the second row. total_height counts only completed rows, so 12 records
            // give 2.68.
            temp_pos.x += HeroDisX;
            if ((i + 1) % EachLineHeroNum == 0)
            {
                temp_pos.x = startPoint.transform.position.x;
                temp_pos.y += HeroDisY;
                total_height += HeroDisY;
            }
            
        }
        
        //返回数据  ChapterNum 、HeroListWidth 
        Reflect.setField(sendEv,"ChapterNum",gatherHero.get_cur_chapter_num());
        float ChapterWidth = 0;
        // HeroListWidth is 2 * total_height + 0.1 for chapter 0 and one row, 1.34 + 0.1 = 1.44,
        // for chapters 10 to 12. All other chapters use total_height + 0.1, so 8 records in
        // chapter 3 also give 1.44.
        if (gatherHero.get_cur_chapter_num() == 0)
        {
            Reflect.setField(sendEv,"HeroListWidth",2*total_height + 0.1f);
            ChapterWidth = 2*total_height + gatherHero.get_ChapterWidth() + 0.1F;
        }
        else if (gatherHero.get_cur_chapter_num() == 10 ||
                 gatherHero.get_cur_chapter_num() == 11 ||
                 gatherHero.get_cur_chapter_num() == 12)
        {
            Reflect.setField(sendEv,"HeroListWidth", HeroDisY + 0.1f);
            ChapterWidth = HeroDisY + gatherHero.get_ChapterWidth() + 0.1F;
        }
        else  
        {
            Reflect.setField(sendEv,"HeroListWidth", total_height + 0.1f);
            ChapterWidth = total_height + gatherHero.get_ChapterWidth() + 0.1F;
        }
        
        
        
        if (!hasFirstSet)
        {
            hasFirstSet = true;
            Reflect.setField( sendEv,"hasFirstSet",true);
        }
        else Reflect.setField(sendEv,"hasFirstSet",false);
        
        // Posts the chapter number, list width and first-set flag, then posts
        // mask_screen_set_all_shield_open with the area name HeroList_Show_Area.
        NotificationCenter.DefaultCenter().PostNotification(this, "gather_info_list_set_Chapter_position", sendEv);
        NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","HeroList_Show_Area");
        
    }
    
    /// <summary>
    /// Hands out the next pooled entry at _pos, or instantiates HeroSubInfo there when the pool is
    /// used up. set_slip_back(Slipback) runs only when an entry is created, so each entry is wired
    /// once. The pool only grows: if one chapter needs 8 entries and the next needs 5, entries 0 to
    /// 4 are reused and 5 to 7 stay parked.
    /// </summary>
    public virtual GameObject create_hero_info(Vector3 _pos)
    {
        GameObject temp_go = null;
        if (NowArrayIndex < AllHeroInfo.Count)
        {
            temp_go = AllHeroInfo[NowArrayIndex] as GameObject;
            temp_go.transform.position = _pos;
        }
        else
        {
            temp_go = (GameObject)GameObject.Instantiate(HeroSubInfo,_pos,Quaternion.identity);
            ((GatherHero_Button_HeadMap)temp_go.GetComponentInChildren(typeof(GatherHero_Button_HeadMap)) as GatherHero_Button_HeadMap).set_slip_back(Slipback);
            AllHeroInfo.Add(temp_go);
        }
        NowArrayIndex ++;
        return temp_go;
    }
    
    
    
    /// <summary>
    /// Parks every entry, then posts the current chapter number with a HeroListWidth of 0 and
    /// hasFirstSet false.
    /// </summary>
    public virtual void  on_GatherHero_List_Hide(Notification e)
    {
        destoryHeroList();
        ////隐藏英雄后 把列表区域变成 0
        Reflect.setField( sendEv,"ChapterNum",gatherHero.get_cur_chapter_num());
        Reflect.setField(sendEv,"HeroListWidth",0);
        Reflect.setField(sendEv,"hasFirstSet",false);
        NotificationCenter.DefaultCenter().PostNotification(this, "gather_info_list_set_Chapter_position", sendEv);
    }
    
    /// <summary>
    /// Moves every pooled entry to DisAppearPoint and resets NowArrayIndex to 0. The objects stay
    /// alive for create_hero_info to reuse.
    /// </summary>
    public virtual void  destoryHeroList()
    {
        for (int i = 0; i < AllHeroInfo.Count; i ++)
        {
            GameObject temp_go = AllHeroInfo[i] as GameObject;
            temp_go.transform.position = DisAppearPoint;
        }
        
        NowArrayIndex = 0;
    }
}
