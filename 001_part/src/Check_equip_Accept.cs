using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using Boo.Lang.Runtime;
using haxe.lang;

    [Serializable]
    public class Check_equip_Accept : MonoBehaviour {
        /// <summary>
        /// Title_T has 4 entries: entry 0 is the no-title marker and entries 1 to 3 are title
        /// slots, as set_title_info expects.
        /// </summary>
        public Check_equip_Accept()
        {
            w_id = -1;
            Title_T = new UnityEngine.Transform[4];
        }
        //监听器消息
        public virtual void Awake(){
            // These message names are spelled like the handler methods below. Keep them in step
            // when renaming.
            NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckEquipAceept");
            NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckEquipShowClose");
            NotificationCenter.DefaultCenter().AddObserver(this, "on_HxPeopleCenterPropertyAccept");
            this.My_Common = Common_Param_function.Instance();
        }

        /// <summary>
        /// Dispatches on EventThingsName. Whatever the name, even an unrecognised one, the
        /// coroutine waits one fixed update and then posts the mask message.
        /// </summary>
        public virtual System.Collections.IEnumerator on_HxCheckEquipAceept(Notification e){
            object eventName = Reflect.field(e.data, "EventThingsName");
            if (RuntimeServices.EqualityOperator(eventName, "SelectInit")){
            // Forwards the whole e.data unchanged, not just EventParam.
            NotificationCenter.DefaultCenter().PostNotification(this, "on_HxPeoplePropertyPeople", e.data);
            }
            else if (RuntimeServices.EqualityOperator(eventName, "PropertyInit")) {
            // Passing 2 as menu_f makes the star and title section run as well.
            this.HxPeopleCenterPropertyAccept((DynamicObject)Reflect.field(e.data, "EventParam"), 2);
            }
            else if (RuntimeServices.EqualityOperator(eventName, "TexEquipInit")) {
            this.HxCheckEquipTexEquipInit((DynamicObject)Reflect.field(e.data, "EventParam"));
            }
            else if (RuntimeServices.EqualityOperator(eventName, "GatherInit")) {
            this.HxCheckEquipGatherInit((DynamicObject)Reflect.field(e.data, "EventParam"));
            }
            else if (RuntimeServices.EqualityOperator(eventName, "CheckDrugsoul")) {
            this.checka_dansoul_tip.transform.position = this.transform.Find("Left/Check_equip_Dan_Drug_Show_Pos").position;
            // The drug-soul tip sits on click layer 2, above the layer 1 that "Show" sets.
            ClickLayer.NowClickLayer = 2;
            ColorTextMain infotextJS= (ColorTextMain)this.checka_dansoul_tip.Find("DanSoul_Des_instruct_equip_drug_tips").GetComponent("ColorTextMain");
            infotextJS.change_text((string)Reflect.field(e.data, "EventParam"));
            }
            yield return new WaitForFixedUpdate ();
            NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","Check_equip_Slip_Show_Area");
            
            yield break;
        }
        /// <summary>
        /// "Show" maps window id w_id to 31 and "Hide" maps 31 back to w_id, so the two must come
        /// in pairs. Event names other than these two do nothing.
        /// </summary>
        public virtual void on_HxCheckEquipShowClose(Notification e){
            object eventName = Reflect.field(e.data, "EventThingsName");
            if (RuntimeServices.EqualityOperator(eventName, "Show")) {
                ClickLayer.NowClickLayer = 1;
                Und3WindowId.SetId(w_id, 31);
            }
            else if (RuntimeServices.EqualityOperator(eventName, "Hide")) {
                Component.DestroyImmediate(GameObject.Find("Check_equip(Clone)"));
                // When w_id is still -1, Hide only destroys the clone. ClickLayer.NowClickLayer
                // keeps the value it had while this screen was open.
                if (w_id != -1) {
                    Und3WindowId.SetId(31, w_id);
                    int i = w_id;
                    // Each case moves the earlier window's root back to x = 0, keeping y and z,
                    // and sets the click layer it needs. For an id not listed here, only the
                    // window id swap happens.
                    if (((int)i) == 12) {
                        ClickLayer.NowClickLayer = 1;
                        float x = 0;
                        // The named object must exist whenever w_id is 12. Find returns null when
                        // it does not, and reading .transform from null throws.
                        Vector3 vector = GameObject.Find("Ranking(Clone)").transform.position;
                        float y;
                        vector.x = y = x;
                        GameObject.Find("Ranking(Clone)").transform.position = vector;
                    }
                    else 
                    if (((int)i) == 18) {
                        ClickLayer.NowClickLayer = 1;
                        float x2 = 0;
                        Vector3 vector2 = GameObject.Find("WarCamp(Clone)").transform.position;
                        float y2;
                        vector2.x = y2 = x2;
                        GameObject.Find("WarCamp(Clone)").transform.position = vector2;
                    }
                    else 
                    if (((int)i) == 11) {
                        ClickLayer.NowClickLayer = 1;
                        float x3 = 0;
                        Vector3 vector3 = GameObject.Find("Tong_Main_Page").transform.position;
                        float y3;
                        vector3.x = y3 = x3;
                        GameObject.Find("Tong_Main_Page").transform.position = vector3;
                    }
                    else 
                    if (((int)i) == 6) {
                        ClickLayer.NowClickLayer = 1;
                        float x4 = 0;
                        Vector3 vector4 = GameObject.Find("FireFighting(Clone)").transform.position;
                        float y4;
                        vector4.x = y4 = x4;
                        GameObject.Find("FireFighting(Clone)").transform.position = vector4;
                    }
                    else 
                    if (((int)i) == 1) {
                        // Window 1 only resets the click layer to 0. No object is moved.
                        ClickLayer.NowClickLayer = 0;
                    }
                    else 
                    if (((int)i) == 46) {
                        ClickLayer.NowClickLayer = 1;
                        float x5 = 0;
                        Vector3 vector5 = GameObject.Find("ChatPage(Clone)").transform.position;
                        float y5;
                        vector5.x = y5 = x5;
                        GameObject.Find("ChatPage(Clone)").transform.position = vector5;
                    }
                    else 
                    if (((int)i) == 63) {
                        // Window 63 moves the same ChatPage as 46 but restores click layer 2
                        // instead of 1.
                        ClickLayer.NowClickLayer = 2;
                        float x6 = 0;
                        Vector3 vector6 = GameObject.Find("ChatPage(Clone)").transform.position;
                        float y6;
                        vector6.x = y6 = x6;
                        GameObject.Find("ChatPage(Clone)").transform.position = vector6;
                    }
                    else 
                    if (((int)i) == 33) {
                        ClickLayer.NowClickLayer = 1;
                        float x7 = 0;
                        Vector3 vector7 = GameObject.Find("BossBattle(Clone)").transform.position;
                        float y7;
                        vector7.x = y7 = x7;
                        GameObject.Find("BossBattle(Clone)").transform.position = vector7;
                    } 
                }
            }

        }
        
	
        /// <summary>
        /// A null _v leaves slot num exactly as it was. A truthy Id fills the slot from _v.
        /// Otherwise the slot shows the empty sprite from n_v and is cleared with an empty id and
        /// index -1.
        /// </summary>
        public virtual void HxCheckEquip_set_equip(int num, DynamicObject _v, DynamicObject n_v){
            if ((!RuntimeServices.EqualityOperator(_v, null))) {
                UnityEngine.Transform arrow = this.check_equip_prop[num].FindChild("Arrow");
                UnityEngine.Transform level_text = this.check_equip_prop[num].FindChild("Level_Text");
                The_2D_Tile_Sprite_MeshUV UV = (The_2D_Tile_Sprite_MeshUV)this.check_equip_prop[num].GetComponent("The_2D_Tile_Sprite_MeshUV");
                DynamicObject meshUV = new DynamicObject();
                Check_equip_Down_Button_RT infoRT = (Check_equip_Down_Button_RT)check_equip_prop[num].GetComponent("Check_equip_Down_Button_RT");
                if (RuntimeServices.ToBool(Reflect.field(_v, "Id"))) {
                    if ((!RuntimeServices.EqualityOperator(Reflect.field(_v, "Combine"), 0))) {
                        // A non-zero Combine raises the arrow into view. Otherwise it goes to -30,
                        // the parked y this class uses for every hidden element.
                        float x_1 = 0.6819438f;
                        Vector3 vector = arrow.localPosition;
                        float y;
                        vector.y = y=x_1;
                        arrow.localPosition = vector;
                    }
                    else {
                        int x_2 = -30;
                        Vector3 vector_1 = arrow.localPosition;
                        float y_1;
                        vector_1.y = y_1=x_2;
                        arrow.localPosition = vector_1;
                    }
                    float x_3 = 0;
                    Vector3 vector_2 = level_text.localPosition;
                    float y_2;
                    vector_2.y = y_2=x_3;
                    level_text.localPosition = vector_2;
                    ((UnityEngine.TextMesh)level_text.GetComponent(typeof(UnityEngine.TextMesh))).text = RuntimeServices.op_Addition("+", Reflect.field(_v, "Level"));
                    meshUV=(DynamicObject)Reflect.field(_v, "HeadPoint");
                    UV.SpriteX=RuntimeServices.UnboxSingle(Reflect.field(meshUV, "X"));
                    UV.SpriteY=RuntimeServices.UnboxSingle(Reflect.field(meshUV, "Y"));
                    infoRT.set_Prop_param((string)Reflect.field(_v, "Id"), RuntimeServices.UnboxInt32(Reflect.field(_v, "Index")), "Equip");
                }
                else {
                    int x_4 = -30;
                    Vector3 vector_3 = arrow.localPosition;
                    float y_3;
                    vector_3.y = y_3=x_4;
                    arrow.localPosition = vector_3;
                    float x_5 = -30f;
                    Vector3 vector_4 = level_text.localPosition;
                    float y_4;
                    vector_4.y = y_4=x_5;
                    level_text.localPosition = vector_4;
                    UV.SpriteX=RuntimeServices.UnboxSingle(Reflect.field(n_v, "X"));
                    UV.SpriteY=RuntimeServices.UnboxSingle(Reflect.field(n_v, "Y"));
                    infoRT.set_Prop_param(string.Empty, -1, "Equip");
                }
                // Must come after both SpriteX and SpriteY are assigned, so the new coordinates
                // reach the mesh.
                UV.set_mesh_uv();
            }
        }
        /// <summary>
        /// Works like HxCheckEquip_set_equip but is keyed on SampleId, has no arrow, and shows the
        /// level without "+". Example: Level 5 shows "5".
        /// </summary>
        public virtual void HxCheckEquip_set_tatoo(int num, DynamicObject _v, DynamicObject n_v){
            if ((!RuntimeServices.EqualityOperator(_v, null))) {
                Transform level_text = this.check_equip_tattoo[num].FindChild("level");
                The_2D_Tile_Sprite_MeshUV UV = (The_2D_Tile_Sprite_MeshUV)this.check_equip_tattoo[num].GetComponent("The_2D_Tile_Sprite_MeshUV");
                DynamicObject meshUV = new DynamicObject();
                Check_equip_Down_Button_RT infoRT = (Check_equip_Down_Button_RT)check_equip_tattoo[num].GetComponent("Check_equip_Down_Button_RT");
                if (RuntimeServices.ToBool(Reflect.field(_v, "SampleId"))) {
                    float x = 0.7608962f;
                    Vector3 vector = level_text.localPosition;
                    float y;
                    vector.y = y=x;
                    level_text.localPosition = vector;
                    ((UnityEngine.TextMesh)level_text.GetComponent(typeof(UnityEngine.TextMesh))).text = RuntimeServices.op_Addition("", Reflect.field(_v, "Level"));
                    meshUV=(DynamicObject)Reflect.field(_v, "Map");
                    UV.SpriteX=RuntimeServices.UnboxSingle(Reflect.field(meshUV, "X"));
                    UV.SpriteY=RuntimeServices.UnboxSingle(Reflect.field(meshUV, "Y"));
                    infoRT.set_Prop_param((string)Reflect.field(_v, "SampleId"), RuntimeServices.UnboxInt32(Reflect.field(_v, "Index")), "Tattoo");
                }
                else {
                    float x_1 = -30f;
                    Vector3 vector = level_text.localPosition;
                    float y_1;
                    vector.y = y_1=x_1;
                    level_text.localPosition = vector;
                    UV.SpriteX=RuntimeServices.UnboxSingle(Reflect.field(n_v, "X"));

                    UV.SpriteY=RuntimeServices.UnboxSingle(Reflect.field(n_v, "Y"));
                    infoRT.set_Prop_param(string.Empty, -1, "Tattoo");
                }
                UV.set_mesh_uv();
            }
        }
        /// <summary>
        /// check_equip_prop needs at least 6 entries and check_equip_tattoo at least 8. Slots whose
        /// entry comes back null keep their previous contents.
        /// </summary>
        public virtual void HxCheckEquipTexEquipInit(DynamicObject _v){
            DynamicObject meshUV = (DynamicObject)Reflect.field(_v, "Equips");
            DynamicObject equips = meshUV;
            object infos = Reflect.field(equips, "equip");
            int j = 0;
            for (j = 0; j < 6; j++) {
                this.HxCheckEquip_set_equip(j, (DynamicObject)HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(infos, typeof(Array)) as Array), j), (DynamicObject)Reflect.field(equips, "EmptyUV"));
            }
            DynamicObject meshUV_1 = (DynamicObject)Reflect.field(_v, "Tatoos");
            DynamicObject tatoos = meshUV_1;
            object infos_1 = Reflect.field(tatoos, "tatoo");
            j = 0;
            for (j = 0; j < 8; j++) {
                this.HxCheckEquip_set_tatoo(j, (DynamicObject)HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(infos_1, typeof(Array)) as Array), j), (DynamicObject)Reflect.field(tatoos, "EmptyUV"));
            }
            
                
        }
        /// <summary>
        /// Gather is read by position: 0 life, 1 attack, 2 defense, 3 speed, 4 hit, 5 miss, 6 crit,
        /// 7 wreck. Reordering the server array breaks this mapping.
        /// </summary>
        public virtual void HxCheckEquipGatherInit(DynamicObject _v){
            object Gather = Reflect.field(_v, "Gather");
            UnityEngine.Transform tempT = null;
            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Right_down_1/Check_equip_Right_down_life_num");
            DynamicObject TextJS = new DynamicObject();
            Reflect.setField(TextJS, "name", "Check_equip_Right_down_life_num");
            Reflect.setField(TextJS, "num", HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(Gather, typeof(Array)) as Array), 0));
            // TextJS is reused and overwritten for the next stat. This works because Unity's
            // SendMessage runs the receiver before it returns.
            tempT.SendMessage("set_TextMesh_gameobject", TextJS);

            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Right_down_1/Check_equip_Right_down_attack_Num");
            Reflect.setField(TextJS, "name", "Check_equip_Right_down_attack_Num");
            Reflect.setField(TextJS, "num", HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(Gather, typeof(Array)) as Array), 1));
            tempT.SendMessage("set_TextMesh_gameobject", TextJS);

            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Right_down_1/Check_equip_Right_down_defense_num");
            Reflect.setField(TextJS, "name", "Check_equip_Right_down_defense_num");
            Reflect.setField(TextJS, "num", HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(Gather, typeof(Array)) as Array), 2));
            tempT.SendMessage("set_TextMesh_gameobject", TextJS);

            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Right_down_1/Check_equip_Right_down_speed_num");
            Reflect.setField(TextJS, "name", "Check_equip_Right_down_speed_num");
            Reflect.setField(TextJS, "num", HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(Gather, typeof(Array)) as Array), 3));
            tempT.SendMessage("set_TextMesh_gameobject", TextJS);

            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Right_down_2/Check_equip_Right_down_hit_num");
            Reflect.setField(TextJS, "name", "Check_equip_Right_down_hit_num");
            Reflect.setField(TextJS, "num", HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(Gather, typeof(Array)) as Array), 4));
            tempT.SendMessage("set_TextMesh_gameobject", TextJS);

            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Right_down_2/Check_equip_Right_down_miss_num");
            Reflect.setField(TextJS, "name", "Check_equip_Right_down_miss_num");
            Reflect.setField(TextJS, "num", HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(Gather, typeof(Array)) as Array), 5));
            tempT.SendMessage("set_TextMesh_gameobject", TextJS);

            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Right_down_2/Check_equip_Right_down_crit_num");
            Reflect.setField(TextJS, "name", "Check_equip_Right_down_crit_num");
            Reflect.setField(TextJS, "num", HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(Gather, typeof(Array)) as Array), 6));
            tempT.SendMessage("set_TextMesh_gameobject", TextJS);

            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Right_down_2/Check_equip_Right_down_wreck_num");
            Reflect.setField(TextJS, "name", "Check_equip_Right_down_wreck_num");
            Reflect.setField(TextJS, "num", HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(Gather, typeof(Array)) as Array), 7));
            tempT.SendMessage("set_TextMesh_gameobject", TextJS);
           

            // w_id is stored only here, and on_HxCheckEquipShowClose reads it. So "GatherInit"
            // must arrive before "Show" or "Hide", or those handlers still see -1 from the
            // constructor.
            this.w_id = RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(_v, "WindowId"), "WindId"));
       

            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_fight");
            Reflect.setField(TextJS, "name", "Check_equip_fight");
            // The label prefix is concatenated with FightPower. Example: FightPower 1200 gives
            // "总战斗力:1200".
            Reflect.setField(TextJS, "num", RuntimeServices.op_Addition("总战斗力:", Reflect.field(_v, "FightPower")));
            tempT.SendMessage("set_TextMesh_gameobject", TextJS);
        }
        
        /// <summary>
        /// Does nothing when _v is null. menu_f 1 adds nothing, menu_f 2 also sets stars and
        /// titles, and every value fills the gem text, name, quality, level, career and stat bars.
        /// </summary>
        public virtual void HxPeopleCenterPropertyAccept(DynamicObject _v, int menu_f){
            Transform tempT = null;
            The_2D_Tile_Sprite_MeshUV tempUV = null;

            if (!(RuntimeServices.EqualityOperator(_v, null))) {
                if(menu_f==1)
                {
                }
                else if(menu_f==2)
                {
                    int i = 0;
                    i = 0;
                    // Lights the first Star icons out of three. Example: Star 2 lights icons 0 and
                    // 1 at (235,0) and dims icon 2 at (297,0). A Star above 3 lights all three,
                    // and 0 or below lights none.
                    for (; (i) < 3; ++i) {
                        tempUV=(The_2D_Tile_Sprite_MeshUV)Start_T[i].GetComponent("The_2D_Tile_Sprite_MeshUV");
                        int star=RuntimeServices.UnboxInt32(Reflect.field(_v, "Star"));
                        if(i<star)
                        {
                            tempUV.SpriteX=235;
                            tempUV.SpriteY=0;
                        }
                        else
                        {
                            tempUV.SpriteX=297;
                            tempUV.SpriteY=0;
                        }
                        tempUV.set_mesh_uv();
                    }
                    object titleInfos = Reflect.field(_v, "HeroTitleList");
                    set_title_info(titleInfos, Title_T);
                }

                    UnityEngine.TextMesh textM1=this.Tianming_T.GetComponent("TextMesh") as UnityEngine.TextMesh;
                    textM1.text=(string)Reflect.field(_v, "GemBuffLevel");


                    UnityEngine.TextMesh textM2=this.Gem_T.GetComponent("TextMesh") as UnityEngine.TextMesh;
                    textM2.text=(string)Reflect.field(_v, "GemBuffTip");



                tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Name");
                DynamicObject args=new DynamicObject();
                Reflect.setField(args, "name", "Check_equip_Name");
                Reflect.setField(args, "num", Reflect.field(_v, "NickName"));
                tempT.SendMessage("set_TextMesh_gameobject",args);
                UnityEngine.Renderer renderer= tempT.renderer;
                Common_Param_function com_param = Common_Param_function.Instance();
                // The name uses the mask material and the qualification line below uses the plain
                // color material. Both are keyed by Quality.
                renderer.material=com_param.get_text_color_mask((string)Reflect.field(_v,"Quality"));
            
                tempT=this.transform.Find("LeftDown/Game_people_center_Property/Game_people_center_up/Game_people_Center_up_qualification_Text");
                Reflect.setField(args, "name", "Game_people_Center_up_qualification_Text");
                Reflect.setField(args, "num", Reflect.field(_v, "Color"));
                tempT.SendMessage("set_TextMesh_gameobject",args);
                renderer= tempT.renderer;
                com_param = Common_Param_function.Instance();
                renderer.material=com_param.get_text_color((string)Reflect.field(_v,"Quality"));
                                    
                tempT=this.transform.Find("LeftDown/Game_people_center_Property/Game_people_center_up/Game_people_Center_up_level_Text");
                Reflect.setField(args, "name", "Game_people_Center_up_level_Text");
                Reflect.setField(args, "num", Reflect.field(_v, "Level"));
                tempT.SendMessage("set_TextMesh_gameobject",args);
                
                tempT=this.transform.Find("LeftDown/Game_people_center_Property/Game_people_center_up/Game_people_Center_up_Career_Text");
                Reflect.setField(args, "name", "Game_people_Center_up_Career_Text");
                Reflect.setField(args, "num", Reflect.field(_v, "Career"));
                tempT.SendMessage("set_TextMesh_gameobject",args);

                // MultiLength is the maximum for all four bars. Each Multi value above it is
                // capped to it, and lower values are passed through unchanged. Example:
                // MultiLength 100 and HealthMulti 150 give the text 100 and a press_value of 100.
                int num_3=UnityScript.Lang.UnityBuiltins.parseInt(Std.@string(((object)Reflect.field(_v, "MultiLength"))));
                float scale=1.435f;

                tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Game_people_center_people_property");
                Reflect.setField(args, "name", "Game_people_center_ce_life_num");
                int num_4=UnityScript.Lang.UnityBuiltins.parseInt(Std.@string(((object)Reflect.field(_v, "HealthMulti"))));
                if(num_4 > num_3)
                    num_4=num_3;
                Reflect.setField(args, "num", num_4);
                // BroadcastMessage reaches every child under the node. The same args object is
                // reused for each stat, with only name and num changed between calls.
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                DynamicObject args1=new DynamicObject();
                Reflect.setField(args1, "name", "Game_people_center_ce_life_press");
                Reflect.setField(args1, "press_value", num_4);
                Reflect.setField(args1, "totalValue", num_3);
                // 1.435 is sent as the full-scale value together with press_value and totalValue.
                // The bar receivers get all three on every call.
                Reflect.setField(args1, "totalScalse", scale);
                tempT.BroadcastMessage("set_ScaleX",args1);

                Reflect.setField(args, "name", "Game_people_center_ce_attack_num");
                num_4=UnityScript.Lang.UnityBuiltins.parseInt(Std.@string(((object)Reflect.field(_v, "AttackMulti"))));
                if(num_4 > num_3)
                    num_4=num_3;
                Reflect.setField(args, "num", num_4);
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                Reflect.setField(args1, "name", "Game_people_center_ce_attack_press");
                Reflect.setField(args1, "press_value", num_4);
                Reflect.setField(args1, "totalValue", num_3);
                Reflect.setField(args1, "totalScalse", scale);
                tempT.BroadcastMessage("set_ScaleX",args1);

                Reflect.setField(args, "name", "Game_people_center_ce_defense_num");
                num_4=UnityScript.Lang.UnityBuiltins.parseInt(Std.@string(((object)Reflect.field(_v, "ArmorMulti"))));
                if(num_4 > num_3)
                    num_4=num_3;
                Reflect.setField(args, "num", num_4);
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                Reflect.setField(args1, "name", "Game_people_center_ce_defense_press");
                Reflect.setField(args1, "press_value", num_4);
                Reflect.setField(args1, "totalValue", num_3);
                Reflect.setField(args1, "totalScalse", scale);
                tempT.BroadcastMessage("set_ScaleX",args1);

                Reflect.setField(args, "name", "Game_people_center_ce_speed_num");
                num_4=UnityScript.Lang.UnityBuiltins.parseInt(Std.@string(((object)Reflect.field(_v, "SpeedMulti"))));
                if(num_4 > num_3)
                    num_4=num_3;
                Reflect.setField(args, "num", num_4);
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                Reflect.setField(args1, "name", "Game_people_center_ce_speed_press");
                Reflect.setField(args1, "press_value", num_4);
                Reflect.setField(args1, "totalValue", num_3);
                Reflect.setField(args1, "totalScalse", scale);
                tempT.BroadcastMessage("set_ScaleX",args1);


                tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Game_people_center_people_property/Game_people_center_down");
                Reflect.setField(args, "name", "Game_people_center_down_life_num");
                Reflect.setField(args, "num", Reflect.field(_v, "Health"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                Reflect.setField(args, "name", "Game_people_center_down_attack_Num");
                Reflect.setField(args, "num", Reflect.field(_v, "Attack"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                Reflect.setField(args, "name", "Game_people_center_down_defense_num");
                // Only Armor is converted to a string first. The other stats are passed as they
                // arrive.
                Reflect.setField(args, "num", Std.@string(((object)Reflect.field(_v, "Armor"))));
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                Reflect.setField(args, "name", "Game_people_center_down_speed_num");
                Reflect.setField(args, "num", Reflect.field(_v, "Speed"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                Reflect.setField(args, "name", "Game_people_center_down_hit_num");
                Reflect.setField(args, "num", Reflect.field(_v, "Accuracy"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                Reflect.setField(args, "name", "Game_people_center_down_miss_num");
                Reflect.setField(args, "num", Reflect.field(_v, "Miss"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                Reflect.setField(args, "name", "Game_people_center_down_crit_num");
                Reflect.setField(args, "num", Reflect.field(_v, "Crit"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                Reflect.setField(args, "name", "Game_people_center_down_wreck_num");
                Reflect.setField(args, "num", Reflect.field(_v, "Ignore"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",args);
                
            }
        }
        /// <summary>
        /// title_arr needs at least 4 entries. Entry 0 is shown only when the list is empty, and
        /// entries 1 to 3 hold up to three titles; extra titles are ignored. Example: with 2
        /// titles, 0 is hidden, 1 and 2 are shown, and 3 is hidden.
        /// </summary>
        public static void set_title_info(object title_list, Transform[] title_arr){
            Array title_arr_data = Boo.Lang.Runtime.RuntimeServices.Coerce(title_list, typeof(Array)) as Array;
            int title_len=HxArray.getLength(title_arr_data);
            if(title_len==0)
                title_arr[0].renderer.enabled=true;
            else
                title_arr[0].renderer.enabled=false;
            for(int i=0 ; i < 3 ; i++){
                if(i<title_len){
                    DynamicObject title_arr_child = (DynamicObject)HxArray.getChildByIndex(title_arr_data, i);
                    The_2D_Tile_Sprite_MeshUV.set_mesh_uv_by_xy(title_arr[i+1].gameObject,RuntimeServices.UnboxSingle(Reflect.field(title_arr_child, "X")),RuntimeServices.UnboxSingle(Reflect.field(title_arr_child, "Y")));
                    title_arr[i+1].renderer.enabled=true;
                }else
                    title_arr[i+1].renderer.enabled=false;
            }
         
        }
        
        public virtual void Main(){
        }
        /// <summary>
        /// -1 means no previous window was recorded, and Hide then restores nothing.
        /// </summary>
        int w_id = -1;
        public UnityEngine.Transform[] check_equip_prop;
		public UnityEngine.Transform[] check_equip_tattoo;
        public Transform checka_dansoul_tip;
		private Common_Param_function My_Common;



        /// <summary>
        /// Needs at least 3 entries, one per star.
        /// </summary>
        public UnityEngine.Transform[] Start_T;
        public UnityEngine.Transform[] Title_T=new Transform[4];
        public UnityEngine.Transform Tianming_T;
        public UnityEngine.Transform Gem_T;


    }
