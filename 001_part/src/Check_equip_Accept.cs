/*
 * Drives a character equipment-inspection panel. It listens for named notifications, reads values
 * from dynamic payloads by string key, and writes them into text meshes, sprite UVs and child
 * positions found by fixed transform paths. Init events reach the on_HxCheckEquipAceept coroutine,
 * which dispatches on EventThingsName to section fillers and then, one fixed update later, posts a
 * mask notification. Show and hide events reach on_HxCheckEquipShowClose, which relies on the
 * window id stored by HxCheckEquipGatherInit to swap window ids and slide the previous window's
 * root back to x 0.
 */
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
        /// Sets the same starting values as the field initializers: w_id starts at -1, meaning no
        /// calling window is known yet, and Title_T gets four slots.
        /// </summary>
        public Check_equip_Accept()
        {
            w_id = -1;
            Title_T = new UnityEngine.Transform[4];
        }
        //监听器消息
        public virtual void Awake(){
            // Each observer name matches a method on this component, so posting that name on the
            // default center reaches that method.
            NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckEquipAceept");
            NotificationCenter.DefaultCenter().AddObserver(this, "on_HxCheckEquipShowClose");
            NotificationCenter.DefaultCenter().AddObserver(this, "on_HxPeopleCenterPropertyAccept");
            // Caches the shared helper once at startup.
            this.My_Common = Common_Param_function.Instance();
        }

        /// <summary>
        /// Coroutine entry for panel init events. The payload's EventThingsName picks one branch
        /// and EventParam carries that branch's data. A name that matches no branch still waits and
        /// posts the mask notification below.
        /// </summary>
        public virtual System.Collections.IEnumerator on_HxCheckEquipAceept(Notification e){
            object eventName = Reflect.field(e.data, "EventThingsName");
            if (RuntimeServices.EqualityOperator(eventName, "SelectInit")){
            // SelectInit only forwards the whole payload under another notification name and fills
            // nothing here.
            NotificationCenter.DefaultCenter().PostNotification(this, "on_HxPeoplePropertyPeople", e.data);
            }
            else if (RuntimeServices.EqualityOperator(eventName, "PropertyInit")) {
            // Passes menu_f 2, the only value that also fills the stars and titles in
            // HxPeopleCenterPropertyAccept.
            this.HxPeopleCenterPropertyAccept((DynamicObject)Reflect.field(e.data, "EventParam"), 2);
            }
            else if (RuntimeServices.EqualityOperator(eventName, "TexEquipInit")) {
            this.HxCheckEquipTexEquipInit((DynamicObject)Reflect.field(e.data, "EventParam"));
            }
            else if (RuntimeServices.EqualityOperator(eventName, "GatherInit")) {
            this.HxCheckEquipGatherInit((DynamicObject)Reflect.field(e.data, "EventParam"));
            }
            else if (RuntimeServices.EqualityOperator(eventName, "CheckDrugsoul")) {
            // Moves the dan-soul tip to a marker transform under Left, so the panel hierarchy must
            // contain that marker. The click layer is raised to 2 while the tip is open.
            this.checka_dansoul_tip.transform.position = this.transform.Find("Left/Check_equip_Dan_Drug_Show_Pos").position;
            ClickLayer.NowClickLayer = 2;
            ColorTextMain infotextJS= (ColorTextMain)this.checka_dansoul_tip.Find("DanSoul_Des_instruct_equip_drug_tips").GetComponent("ColorTextMain");
            // In this branch EventParam is a plain string, not a DynamicObject; the cast throws if
            // any other type arrives.
            infotextJS.change_text((string)Reflect.field(e.data, "EventParam"));
            }
            // Waits until the next fixed update before the mask notification is posted, so the
            // branch above has already run when the mask opens.
            yield return new WaitForFixedUpdate ();
            NotificationCenter.DefaultCenter().PostNotification(this,"mask_screen_set_all_shield_open","Check_equip_Slip_Show_Area");
            
            yield break;
        }
        /// <summary>
        /// Handles opening and closing. Show hands the current window id over to 31 at click layer
        /// 1. Hide destroys the panel and then reverses that hand-over.
        /// </summary>
        public virtual void on_HxCheckEquipShowClose(Notification e){
            object eventName = Reflect.field(e.data, "EventThingsName");
            if (RuntimeServices.EqualityOperator(eventName, "Show")) {
                ClickLayer.NowClickLayer = 1;
                // If no GatherInit has run yet, w_id is still -1 at this point.
                Und3WindowId.SetId(w_id, 31);
            }
            else if (RuntimeServices.EqualityOperator(eventName, "Hide")) {
                // Destroys the panel instance by its clone name at once instead of at the end of
                // the frame.
                Component.DestroyImmediate(GameObject.Find("Check_equip(Clone)"));
                // Everything after the destroy depends on w_id having been set by
                // HxCheckEquipGatherInit. At -1 only the destroy happens.
                if (w_id != -1) {
                    Und3WindowId.SetId(31, w_id);
                    // Each listed id names the window that opened the panel. Its root is found by
                    // name, moved back to x 0 and given a click layer. For example, w_id 18
                    // restores WarCamp(Clone) at layer 1. Id 1 only resets the layer to 0. Ids not
                    // listed here get only the id swap above.
                    int i = w_id;
                    if (i == 12) {
                        ClickLayer.NowClickLayer = 1;
                        // GameObject.Find returns null when the named root is absent, and reading
                        // .transform then throws.
                        Vector3 rankingPos = GameObject.Find("Ranking(Clone)").transform.position;
                        rankingPos.x = 0;
                        GameObject.Find("Ranking(Clone)").transform.position = rankingPos;
                    }
                    else 
                    if (i == 18) {
                        ClickLayer.NowClickLayer = 1;
                        Vector3 warCampPos = GameObject.Find("WarCamp(Clone)").transform.position;
                        warCampPos.x = 0;
                        GameObject.Find("WarCamp(Clone)").transform.position = warCampPos;
                    }
                    else 
                    if (i == 11) {
                        ClickLayer.NowClickLayer = 1;
                        Vector3 tongMainPagePos = GameObject.Find("Tong_Main_Page").transform.position;
                        tongMainPagePos.x = 0;
                        GameObject.Find("Tong_Main_Page").transform.position = tongMainPagePos;
                    }
                    else 
                    if (i == 6) {
                        ClickLayer.NowClickLayer = 1;
                        Vector3 fireFightingPos = GameObject.Find("FireFighting(Clone)").transform.position;
                        fireFightingPos.x = 0;
                        GameObject.Find("FireFighting(Clone)").transform.position = fireFightingPos;
                    }
                    else 
                    if (i == 1) {
                        ClickLayer.NowClickLayer = 0;
                    }
                    else 
                    if (i == 46) {
                        ClickLayer.NowClickLayer = 1;
                        Vector3 chatPagePos = GameObject.Find("ChatPage(Clone)").transform.position;
                        chatPagePos.x = 0;
                        GameObject.Find("ChatPage(Clone)").transform.position = chatPagePos;
                    }
                    else 
                    if (i == 63) {
                        // Ids 46 and 63 both restore ChatPage(Clone). Id 63 sets layer 2 instead
                        // of 1.
                        ClickLayer.NowClickLayer = 2;
                        Vector3 chatPagePos = GameObject.Find("ChatPage(Clone)").transform.position;
                        chatPagePos.x = 0;
                        GameObject.Find("ChatPage(Clone)").transform.position = chatPagePos;
                    }
                    else 
                    if (i == 33) {
                        ClickLayer.NowClickLayer = 1;
                        Vector3 bossBattlePos = GameObject.Find("BossBattle(Clone)").transform.position;
                        bossBattlePos.x = 0;
                        GameObject.Find("BossBattle(Clone)").transform.position = bossBattlePos;
                    } 
                }
            }

        }
        
	
        /// <summary>
        /// Fills one equipment slot check_equip_prop[num]. A null _v leaves the slot unchanged. A
        /// truthy Id shows the item and an empty Id shows the empty icon n_v. In both cases the UV
        /// is rebuilt at the end.
        /// </summary>
        public virtual void HxCheckEquip_set_equip(int num, DynamicObject _v, DynamicObject n_v){
            if ((!RuntimeServices.EqualityOperator(_v, null))) {
                // The slot needs children named Arrow and Level_Text and the two components
                // fetched below; a missing one gives null and the writes below throw.
                UnityEngine.Transform arrow = this.check_equip_prop[num].FindChild("Arrow");
                UnityEngine.Transform level_text = this.check_equip_prop[num].FindChild("Level_Text");
                The_2D_Tile_Sprite_MeshUV UV = (The_2D_Tile_Sprite_MeshUV)this.check_equip_prop[num].GetComponent("The_2D_Tile_Sprite_MeshUV");
                DynamicObject meshUV = new DynamicObject();
                Check_equip_Down_Button_RT infoRT = (Check_equip_Down_Button_RT)check_equip_prop[num].GetComponent("Check_equip_Down_Button_RT");
                if (RuntimeServices.ToBool(Reflect.field(_v, "Id"))) {
                    // A non-zero Combine puts the arrow at y 0.68 inside the slot. Otherwise it is
                    // moved to y -30, the same place used for empty slots.
                    if ((!RuntimeServices.EqualityOperator(Reflect.field(_v, "Combine"), 0))) {
                        Vector3 arrowPos = arrow.localPosition;
                        arrowPos.y = 0.6819438f;
                        arrow.localPosition = arrowPos;
                    }
                    else {
                        Vector3 arrowPos = arrow.localPosition;
                        arrowPos.y = -30;
                        arrow.localPosition = arrowPos;
                    }
                    Vector3 levelTextPos = level_text.localPosition;
                    levelTextPos.y = 0;
                    level_text.localPosition = levelTextPos;
                    ((UnityEngine.TextMesh)level_text.GetComponent(typeof(UnityEngine.TextMesh))).text = RuntimeServices.op_Addition("+", Reflect.field(_v, "Level"));
                    // HeadPoint holds the X and Y cell of the item icon in the sprite sheet.
                    meshUV=(DynamicObject)Reflect.field(_v, "HeadPoint");
                    UV.SpriteX=RuntimeServices.UnboxSingle(Reflect.field(meshUV, "X"));
                    UV.SpriteY=RuntimeServices.UnboxSingle(Reflect.field(meshUV, "Y"));
                    // Tells the slot button what to report when pressed: the item Id, its Index
                    // and the kind "Equip".
                    infoRT.set_Prop_param((string)Reflect.field(_v, "Id"), RuntimeServices.UnboxInt32(Reflect.field(_v, "Index")), "Equip");
                }
                else {
                    Vector3 arrowPos = arrow.localPosition;
                    arrowPos.y = -30;
                    arrow.localPosition = arrowPos;
                    Vector3 levelTextPos = level_text.localPosition;
                    levelTextPos.y = -30f;
                    level_text.localPosition = levelTextPos;
                    UV.SpriteX=RuntimeServices.UnboxSingle(Reflect.field(n_v, "X"));
                    UV.SpriteY=RuntimeServices.UnboxSingle(Reflect.field(n_v, "Y"));
                    // An empty slot gets an empty id and index -1, so the button has no item to
                    // report.
                    infoRT.set_Prop_param(string.Empty, -1, "Equip");
                }
                // The SpriteX and SpriteY values set above take effect only after this rebuild.
                UV.set_mesh_uv();
            }
        }
        /// <summary>
        /// Same flow as HxCheckEquip_set_equip for tattoo slots. The item key is SampleId, the icon
        /// comes from Map, and there is no arrow.
        /// </summary>
        public virtual void HxCheckEquip_set_tatoo(int num, DynamicObject _v, DynamicObject n_v){
            if ((!RuntimeServices.EqualityOperator(_v, null))) {
                Transform level_text = this.check_equip_tattoo[num].FindChild("level");
                The_2D_Tile_Sprite_MeshUV UV = (The_2D_Tile_Sprite_MeshUV)this.check_equip_tattoo[num].GetComponent("The_2D_Tile_Sprite_MeshUV");
                DynamicObject meshUV = new DynamicObject();
                Check_equip_Down_Button_RT infoRT = (Check_equip_Down_Button_RT)check_equip_tattoo[num].GetComponent("Check_equip_Down_Button_RT");
                if (RuntimeServices.ToBool(Reflect.field(_v, "SampleId"))) {
                    Vector3 levelTextPos = level_text.localPosition;
                    // Shows the level text at y 0.76, and the text carries no plus prefix. For
                    // example Level 3 gives "3".
                    levelTextPos.y = 0.7608962f;
                    level_text.localPosition = levelTextPos;
                    ((UnityEngine.TextMesh)level_text.GetComponent(typeof(UnityEngine.TextMesh))).text = RuntimeServices.op_Addition("", Reflect.field(_v, "Level"));
                    meshUV=(DynamicObject)Reflect.field(_v, "Map");
                    UV.SpriteX=RuntimeServices.UnboxSingle(Reflect.field(meshUV, "X"));
                    UV.SpriteY=RuntimeServices.UnboxSingle(Reflect.field(meshUV, "Y"));
                    infoRT.set_Prop_param((string)Reflect.field(_v, "SampleId"), RuntimeServices.UnboxInt32(Reflect.field(_v, "Index")), "Tattoo");
                }
                else {
                    Vector3 levelTextPos = level_text.localPosition;
                    // Moves the level text to y -30, as for empty equipment slots.
                    levelTextPos.y = -30f;
                    level_text.localPosition = levelTextPos;
                    UV.SpriteX=RuntimeServices.UnboxSingle(Reflect.field(n_v, "X"));

                    UV.SpriteY=RuntimeServices.UnboxSingle(Reflect.field(n_v, "Y"));
                    // Marks the button as empty with kind "Tattoo".
                    infoRT.set_Prop_param(string.Empty, -1, "Tattoo");
                }
                UV.set_mesh_uv();
            }
        }
        /// <summary>
        /// Fills six equipment slots from Equips.equip and eight tattoo slots from Tatoos.tatoo.
        /// check_equip_prop needs at least 6 entries and check_equip_tattoo at least 8. Each list's
        /// EmptyUV is passed as the icon for unfilled slots.
        /// </summary>
        public virtual void HxCheckEquipTexEquipInit(DynamicObject _v){
            DynamicObject equips = (DynamicObject)Reflect.field(_v, "Equips");
            object equipInfos = Reflect.field(equips, "equip");
            int j = 0;
            for (j = 0; j < 6; j++) {
                // The payload list is coerced to Array and indexed by slot number, so item j
                // always lands in slot j.
                this.HxCheckEquip_set_equip(j, (DynamicObject)HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(equipInfos, typeof(Array)) as Array), j), (DynamicObject)Reflect.field(equips, "EmptyUV"));
            }
            DynamicObject tatoos = (DynamicObject)Reflect.field(_v, "Tatoos");
            object tatooInfos = Reflect.field(tatoos, "tatoo");
            j = 0;
            for (j = 0; j < 8; j++) {
                this.HxCheckEquip_set_tatoo(j, (DynamicObject)HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(tatooInfos, typeof(Array)) as Array), j), (DynamicObject)Reflect.field(tatoos, "EmptyUV"));
            }
            
                
        }
        /// <summary>
        /// Writes eight totals from the Gather array (indices 0 to 7) into named text nodes. It
        /// also records the calling window id and writes the fight-power line.
        /// </summary>
        public virtual void HxCheckEquipGatherInit(DynamicObject _v){
            object Gather = Reflect.field(_v, "Gather");
            UnityEngine.Transform tempT = null;
            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Right_down_1/Check_equip_Right_down_life_num");
            // One argument object is reused for every node. Its name and num are overwritten
            // before each SendMessage, so each call must finish before the next write.
            DynamicObject TextJS = new DynamicObject();
            Reflect.setField(TextJS, "name", "Check_equip_Right_down_life_num");
            // Index order is fixed: 0 life, 1 attack, 2 defense, 3 speed, 4 hit, 5 miss, 6 crit, 7
            // wreck. Life to speed go under down_1 and the rest under down_2.
            Reflect.setField(TextJS, "num", HxArray.getChildByIndex((Boo.Lang.Runtime.RuntimeServices.Coerce(Gather, typeof(Array)) as Array), 0));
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
           

            // Stores the window that opened this panel. on_HxCheckEquipShowClose reads it to
            // restore that window, so this event must arrive before Show or Hide.
            this.w_id = RuntimeServices.UnboxInt32(Reflect.field(Reflect.field(_v, "WindowId"), "WindId"));
       

            tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_fight");
            Reflect.setField(TextJS, "name", "Check_equip_fight");
            // Builds the text by joining a fixed label with the FightPower value.
            Reflect.setField(TextJS, "num", RuntimeServices.op_Addition("总战斗力:", Reflect.field(_v, "FightPower")));
            tempT.SendMessage("set_TextMesh_gameobject", TextJS);
        }
        
        /// <summary>
        /// Fills the character header, stat bars and stat numbers from _v. menu_f 2 also sets the
        /// three stars and the title icons; menu_f 1 adds nothing. A null _v changes nothing.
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
                    // Start_T needs at least three entries. Each star index below Star gets sprite
                    // cell (235, 0) and the others get (297, 0). For example Star 2 fills stars 0
                    // and 1 and leaves star 2 at the other cell.
                    for (; (i) < 3; ++i) {
                        tempUV=(The_2D_Tile_Sprite_MeshUV)Start_T[i].GetComponent("The_2D_Tile_Sprite_MeshUV");
                        // Star is read again on every pass; it does not change inside the loop.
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
                    // Title_T must have four entries, laid out as set_title_info expects.
                    set_title_info(titleInfos, Title_T);
                }

                    // These two texts are set for every non-null _v, whatever menu_f is. The cast
                    // to string throws if either field holds a non-string.
                    UnityEngine.TextMesh tianmingText=this.Tianming_T.GetComponent("TextMesh") as UnityEngine.TextMesh;
                    tianmingText.text=(string)Reflect.field(_v, "GemBuffLevel");


                    UnityEngine.TextMesh gemText=this.Gem_T.GetComponent("TextMesh") as UnityEngine.TextMesh;
                    gemText.text=(string)Reflect.field(_v, "GemBuffTip");



                tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Check_equip_Name");
                DynamicObject textArgs=new DynamicObject();
                Reflect.setField(textArgs, "name", "Check_equip_Name");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "NickName"));
                tempT.SendMessage("set_TextMesh_gameobject",textArgs);
                UnityEngine.Renderer renderer= tempT.renderer;
                Common_Param_function com_param = Common_Param_function.Instance();
                // The name's material comes from Quality through get_text_color_mask, while the
                // qualification line below uses get_text_color with the same Quality.
                renderer.material=com_param.get_text_color_mask((string)Reflect.field(_v,"Quality"));
            
                tempT=this.transform.Find("LeftDown/Game_people_center_Property/Game_people_center_up/Game_people_Center_up_qualification_Text");
                Reflect.setField(textArgs, "name", "Game_people_Center_up_qualification_Text");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "Color"));
                tempT.SendMessage("set_TextMesh_gameobject",textArgs);
                renderer= tempT.renderer;
                com_param = Common_Param_function.Instance();
                renderer.material=com_param.get_text_color((string)Reflect.field(_v,"Quality"));
                                    
                tempT=this.transform.Find("LeftDown/Game_people_center_Property/Game_people_center_up/Game_people_Center_up_level_Text");
                Reflect.setField(textArgs, "name", "Game_people_Center_up_level_Text");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "Level"));
                tempT.SendMessage("set_TextMesh_gameobject",textArgs);
                
                tempT=this.transform.Find("LeftDown/Game_people_center_Property/Game_people_center_up/Game_people_Center_up_Career_Text");
                Reflect.setField(textArgs, "name", "Game_people_Center_up_Career_Text");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "Career"));
                tempT.SendMessage("set_TextMesh_gameobject",textArgs);

                // MultiLength is the full length of each multiplier bar and the upper limit for
                // the four multiplier values below.
                int multiLength=UnityScript.Lang.UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "MultiLength")));
                // Full on-screen X scale of a bar, sent with each bar as totalScalse.
                float scale=1.435f;

                tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Game_people_center_people_property");
                Reflect.setField(textArgs, "name", "Game_people_center_ce_life_num");
                int multi=UnityScript.Lang.UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "HealthMulti")));
                // Values above the limit are clamped. For example HealthMulti 12 with MultiLength
                // 10 shows 10, and the bar gets press_value 10 of totalValue 10, its full 1.435
                // scale.
                if(multi > multiLength)
                    multi=multiLength;
                Reflect.setField(textArgs, "num", multi);
                // BroadcastMessage reaches every child under the node. The same textArgs object is
                // reused for each stat, with only name and num changed between calls.
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                // A second reusable argument object for the bar messages. Receivers under the node
                // can tell the bars apart by name.
                DynamicObject barArgs=new DynamicObject();
                Reflect.setField(barArgs, "name", "Game_people_center_ce_life_press");
                Reflect.setField(barArgs, "press_value", multi);
                Reflect.setField(barArgs, "totalValue", multiLength);
                Reflect.setField(barArgs, "totalScalse", scale);
                tempT.BroadcastMessage("set_ScaleX",barArgs);

                // Attack, defense and speed repeat the life steps: parse, clamp, number text, then
                // bar.
                Reflect.setField(textArgs, "name", "Game_people_center_ce_attack_num");
                multi=UnityScript.Lang.UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "AttackMulti")));
                if(multi > multiLength)
                    multi=multiLength;
                Reflect.setField(textArgs, "num", multi);
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                Reflect.setField(barArgs, "name", "Game_people_center_ce_attack_press");
                Reflect.setField(barArgs, "press_value", multi);
                Reflect.setField(barArgs, "totalValue", multiLength);
                Reflect.setField(barArgs, "totalScalse", scale);
                tempT.BroadcastMessage("set_ScaleX",barArgs);

                Reflect.setField(textArgs, "name", "Game_people_center_ce_defense_num");
                multi=UnityScript.Lang.UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "ArmorMulti")));
                if(multi > multiLength)
                    multi=multiLength;
                Reflect.setField(textArgs, "num", multi);
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                Reflect.setField(barArgs, "name", "Game_people_center_ce_defense_press");
                Reflect.setField(barArgs, "press_value", multi);
                Reflect.setField(barArgs, "totalValue", multiLength);
                Reflect.setField(barArgs, "totalScalse", scale);
                tempT.BroadcastMessage("set_ScaleX",barArgs);

                Reflect.setField(textArgs, "name", "Game_people_center_ce_speed_num");
                multi=UnityScript.Lang.UnityBuiltins.parseInt(Std.@string(Reflect.field(_v, "SpeedMulti")));
                if(multi > multiLength)
                    multi=multiLength;
                Reflect.setField(textArgs, "num", multi);
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                Reflect.setField(barArgs, "name", "Game_people_center_ce_speed_press");
                Reflect.setField(barArgs, "press_value", multi);
                Reflect.setField(barArgs, "totalValue", multiLength);
                Reflect.setField(barArgs, "totalScalse", scale);
                tempT.BroadcastMessage("set_ScaleX",barArgs);


                // The eight raw stats go to the Game_people_center_down subtree with no clamping.
                // Armor alone is turned into a string first; the other values are passed as
                // stored.
                tempT=this.transform.Find("Right/Check_equip/Check_equip_Right/Game_people_center_people_property/Game_people_center_down");
                Reflect.setField(textArgs, "name", "Game_people_center_down_life_num");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "Health"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                Reflect.setField(textArgs, "name", "Game_people_center_down_attack_Num");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "Attack"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                Reflect.setField(textArgs, "name", "Game_people_center_down_defense_num");
                Reflect.setField(textArgs, "num", Std.@string(Reflect.field(_v, "Armor")));
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                Reflect.setField(textArgs, "name", "Game_people_center_down_speed_num");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "Speed"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                Reflect.setField(textArgs, "name", "Game_people_center_down_hit_num");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "Accuracy"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                Reflect.setField(textArgs, "name", "Game_people_center_down_miss_num");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "Miss"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                Reflect.setField(textArgs, "name", "Game_people_center_down_crit_num");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "Crit"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                Reflect.setField(textArgs, "name", "Game_people_center_down_wreck_num");
                Reflect.setField(textArgs, "num", Reflect.field(_v, "Ignore"));
                tempT.BroadcastMessage("set_TextMesh_gameobject",textArgs);
                
            }
        }
        public static void set_title_info(object title_list, Transform[] title_arr){
            Array title_arr_data = Boo.Lang.Runtime.RuntimeServices.Coerce(title_list, typeof(Array)) as Array;
            int title_len=HxArray.getLength(title_arr_data);
            if(title_len==0)
                title_arr[0].renderer.enabled=true;
            else
                title_arr[0].renderer.enabled=false;
            for(int i=0 ; i < 3 ; i++){
                if(i<title_len){
                    // Each title entry carries the X and Y sprite cell used for its icon.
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
        /// Id of the window that opened the panel. It is -1 until HxCheckEquipGatherInit sets it,
        /// and on_HxCheckEquipShowClose reads it.
        /// </summary>
        int w_id = -1;
        /// <summary>
        /// Equipment slot transforms in slot order; HxCheckEquipTexEquipInit indexes 0 to 5.
        /// </summary>
        public UnityEngine.Transform[] check_equip_prop;
		/// <summary>
		/// Tattoo slot transforms in slot order; HxCheckEquipTexEquipInit indexes 0 to 7.
		/// </summary>
		public UnityEngine.Transform[] check_equip_tattoo;
        /// <summary>
        /// Tip shown for the CheckDrugsoul event. Its DanSoul_Des_instruct_equip_drug_tips child
        /// holds the ColorTextMain text.
        /// </summary>
        public Transform checka_dansoul_tip;
		/// <summary>
		/// Set in Awake from the shared instance.
		/// </summary>
		private Common_Param_function My_Common;



        /// <summary>
        /// Star sprites read by HxPeopleCenterPropertyAccept at indices 0 to 2.
        /// </summary>
        public UnityEngine.Transform[] Start_T;
        public UnityEngine.Transform[] Title_T=new Transform[4];
        /// <summary>
        /// Text mesh that receives GemBuffLevel.
        /// </summary>
        public UnityEngine.Transform Tianming_T;
        /// <summary>
        /// Text mesh that receives GemBuffTip.
        /// </summary>
        public UnityEngine.Transform Gem_T;


    }
