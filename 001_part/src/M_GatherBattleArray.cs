/*
 * Runs the gather-hero battle array screen: player slots and enemy slots that each show a 3D doll,
 * plus draggable head buttons. Init wires button releases, drag results from Msger and protocol
 * messages from the default center. gather_hero_battle_array_on_msg_come routes each message by
 * EventThingsName to page setup, show/hide, error tips, hero info or refresh. Page setup and
 * refresh build dolls through CreateHeroModel, which records player heroes in peopleList and
 * peopledollList so that a later refresh can tell which slots changed. Clicks and drags never
 * change slots locally; they are posted as "main_on_event" requests.
 */
using UnityEngine;
using UnityScript.Lang;
using Runtime = Boo.Lang.Runtime;

[System.Serializable]
public class M_GatherBattleArray : MonoBehaviour 
{
	
	public V_GatherBattleArray Viewer;
    public NotificationCenter Msger;
    
    private TinyUI UI;

    /// <summary>
    /// Enemy and player dolls share the same local offset and scale; only the enemy's y rotation
    /// differs. CreateHeroModel substitutes another offset for one enemy model name.
    /// </summary>
    private Vector3 enemyPos = new Vector3(0.00009921193f,0.00549568f,0);
    private Vector3 enemyRot = new Vector3(0,147.72f,0);
    private Vector3 enemyScale = new Vector3(0.15f,0.15f,0.15f);


    private Vector3 myPos = new Vector3(0.00009921193f,0.00549568f,0);
    private Vector3 myRot = new Vector3(0,0,0);
    private Vector3 myScale = new Vector3(0.15f,0.15f,0.15f);

    private bool isFirstPlayerExist = false;

    /// <summary>
    /// Two parallel arrays, indexed by slot 0–8, hold the hero id placed in each player slot and
    /// the doll built for it; null means the slot is empty.
    /// </summary>
    private string[] peopleList = new string[9];

    private C_PeopleDoll[] peopledollList = new C_PeopleDoll[9];
    
    public M_GatherBattleArray()
    {
      // The TinyUI instance is fetched once here and reused for every mesh and text update.
      UI = TinyUI.Instance();
    }
  
    new public virtual void Init()
    {        
      // Init must run before any message arrives, because it registers every handler the rest of
      // the class depends on.
      Viewer.FightBtn.AddObserver(this,"on_release");
      Viewer.CloseBtn.AddObserver(this,"on_release");
      Msger.AddObserver(this,"DragLogicR");

      NotificationCenter.DefaultCenter().AddObserver(this,"gather_hero_battle_array_on_msg_come");
      NotificationCenter.DefaultCenter().AddObserver(this,"system_tip_show_text");
      NotificationCenter.DefaultCenter().AddObserver(this,"before_battle_prepare_hero_info_return");
      NotificationCenter.DefaultCenter().AddObserver(this,"before_battle_prepare_on_receive_page_info");
	  NotificationCenter.DefaultCenter().AddObserver(this,"before_battle_prepare_enemy_info_return");

	  // For each head button, the drag-back target is set to EmptySlip and a C_Mugai is built on
	  // MyHeros[i] with slot index i. MyHeros therefore needs at least as many entries as
	  // ButtonMoveBox.
	  for (int i = 0;i < Viewer.ButtonMoveBox.Length;i++)
	  {
	     BattleArrayHeadButtonMove slipScript = (BattleArrayHeadButtonMove)Viewer.ButtonMoveBox[i].GetComponent("BattleArrayHeadButtonMove");
         slipScript.set_drag_back(Viewer.EmptySlip, Viewer.EmptySlip.transform);
		  
		 var mugai = new C_Mugai();
         mugai.Build(Msger,Viewer.MyHeros[i], this.gameObject,i);
	  }
	  
      // Posted only after every slot has been set up, marking the end of Init.
      NotificationCenter.DefaultCenter().PostNotification(this,"CreatePerfabDone");
    }
   
    new public virtual void on_release(Notification e)
    {
        var go = e.data;
        haxe.lang.DynamicObject to_main_info = new haxe.lang.DynamicObject();


        // Both buttons send the same kind of click request. They differ only in EventThingsName
        // (Fight or Hide) and EventParam (null or an empty string).
        if (go == Viewer.FightBtn.gameObject)
        {
             Reflect.setField(to_main_info, "EventType", "click");
	     	 Reflect.setField(to_main_info,"EventNode", "GatherHero");
	 	     Reflect.setField(to_main_info, "EventFrom", "UIGatherHeroBattleArray");
	 	     Reflect.setField(to_main_info,"EventThingsName", "Fight");
	 	     Reflect.setField(to_main_info,"EventParam", null);

             NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", to_main_info);
        } 
        else if(go == Viewer.CloseBtn.gameObject)
        {
             Reflect.setField(to_main_info, "EventType", "click");
	     	 Reflect.setField(to_main_info,"EventNode", "GatherHero");
	 	     Reflect.setField(to_main_info, "EventFrom", "UIGatherHeroBattleArray");
	 	     Reflect.setField(to_main_info,"EventThingsName", "Hide");
	 	     Reflect.setField(to_main_info,"EventParam", "");

            NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", to_main_info);
        }
    }

    /// <summary>
    /// Fills the screen from a page-info object that holds GatherHeroInfo (the target hero's name,
    /// color and level) and the EnemyHeroInfo and MyHeroInfo arrays.
    /// </summary>
    new public virtual void gather_hero_battle_array_on_receive_page_info(haxe.lang.DynamicObject e)
    {
        var gatherHeroInfo = Reflect.field(e,"GatherHeroInfo");
        var enemyInfo = Reflect.field(e,"EnemyHeroInfo");
        var myLineUp = Reflect.field(e,"MyHeroInfo");
    	var chapter_info = Reflect.field(e,"ChapterInfo");
        
        var wantHeroName =  (string)Runtime.RuntimeServices.Coerce(Reflect.field(gatherHeroInfo,"HeroNickName"), typeof(string));//领主名
		string wantHeroType = (string)Runtime.RuntimeServices.Coerce(Reflect.field(gatherHeroInfo,"HeroColor"), typeof(string));//颜色
        var wantHeroLevel = Reflect.field(gatherHeroInfo,"HeroLevel");//等级

           
        haxe.lang.DynamicObject heroHeadIcon = null;
        var enmeyCount = HxArray.getLength((Array)Runtime.RuntimeServices.Coerce(enemyInfo, typeof(Array)));
        // Slot index i is used into peopleList, ButtonMoveBox and MyHeros, so the player lineup
        // must have no more than nine entries.
        var myLineupCount = HxArray.getLength((Array)Runtime.RuntimeServices.Coerce(myLineUp, typeof(Array)));
        int tableId = new int();
        haxe.lang.DynamicObject formationState = null;

        string needHeroName = null;


        //创建敌人模型
        for (var i = 0;i < enmeyCount;i++)
        {
            //通用数据收集
            var enemyTempInfo = HxArray.getChildByIndex((Array)Runtime.RuntimeServices.Coerce(enemyInfo, typeof(Array)), i);
            tableId = Runtime.RuntimeServices.UnboxInt32(Reflect.field(enemyTempInfo,"TableId"));
            formationState = (haxe.lang.DynamicObject)Runtime.RuntimeServices.Coerce(Reflect.field(enemyTempInfo,"EquipHeroInfo"), typeof(haxe.lang.DynamicObject));
            // An enemy without EquipHeroInfo is skipped and gets no doll. heroHeadIcon is
            // overwritten by each enemy that has a doll, so the icon shown at the end is the last
            // one's. Example: with enemies 0 and 2 filled, index 2's HeadMap is used.
            if (formationState != null)
            { 
                needHeroName = (string)Runtime.RuntimeServices.Coerce(Reflect.field(formationState,"ModelName"), typeof(string));//模型
                heroHeadIcon = (haxe.lang.DynamicObject)Runtime.RuntimeServices.Coerce(Reflect.field(formationState,"HeadMap"), typeof(haxe.lang.DynamicObject));           
                CreateHeroModel(needHeroName,"Enemy",i,string.Empty,formationState);
            }
         }
        
        //创建我方模型
        for (var i = 0;i < myLineupCount;i++)
        {
            //通用数据收集
            var myLineupTempInfo = HxArray.getChildByIndex((Array)Runtime.RuntimeServices.Coerce(myLineUp, typeof(Array)), i);
            tableId = Runtime.RuntimeServices.UnboxInt32(Reflect.field(myLineupTempInfo,"TableId"));
            formationState = (haxe.lang.DynamicObject)Runtime.RuntimeServices.Coerce(Reflect.field(myLineupTempInfo,"EquipHeroInfo"), typeof(haxe.lang.DynamicObject));

            // Every player slot gets an on_MugaiState message, with State true when a hero is
            // equipped and false otherwise, and ClickLayer 4 in both cases.
            haxe.lang.DynamicObject mugaiEventParam = new haxe.lang.DynamicObject();
            Reflect.setField(mugaiEventParam,"MugaiId",i);

            if (formationState != null)
            {
                var mugaiHeroId = Reflect.field(formationState,"HeroId");
                var mugaiHeroIconMesh = Reflect.field(formationState,"HeadMap");

                needHeroName = (string)Runtime.RuntimeServices.Coerce(Reflect.field(formationState,"ModelName"), typeof(string));//模型               
     
                UI.SetObjMesh(Viewer.ButtonMoveBox[i],(haxe.lang.DynamicObject)Runtime.RuntimeServices.Coerce(mugaiHeroIconMesh, typeof(haxe.lang.DynamicObject)));
                CreateHeroModel(needHeroName,"my",i,(string)Runtime.RuntimeServices.Coerce(mugaiHeroId, typeof(string)),formationState);

                Reflect.setField(mugaiEventParam, "State", true);                 
                Reflect.setField(mugaiEventParam, "ClickLayer", 4);

                haxe.lang.DynamicObject heroMugai = new haxe.lang.DynamicObject();
                Reflect.setField(heroMugai, "MugaiId", i);
                Reflect.setField(heroMugai, "HeroId", mugaiHeroId);

                Msger.PostNotification(this,"on_MugaiInfoUpdate",heroMugai);
            }
            else
            {
                // Marks the slot empty so that a later refresh builds a doll there once a hero is
                // placed.
                peopleList[i] = null;
                Reflect.setField(mugaiEventParam, "State", false);
                Reflect.setField(mugaiEventParam, "ClickLayer", 4);
            }
            Msger.PostNotification(this,"on_MugaiState",mugaiEventParam);
        }

        //头像
		string wantHeroLevels = "等级： " + wantHeroLevel;
        UI.SetObjMesh(Viewer.GatherEnemyIcon,(haxe.lang.DynamicObject)Runtime.RuntimeServices.Coerce(heroHeadIcon, typeof(haxe.lang.DynamicObject)));
        UI.SetObjText(Viewer.GatherEnemyName, wantHeroName);
		// The name is colored through GetColorText using the HeroColor string.
		UI.SetObjText(Viewer.GatherEnemyName, UI.GetColorText(wantHeroType, wantHeroName));
        UI.SetObjText(Viewer.GatherEnemyLevel, wantHeroLevels);
    }

    new public virtual void on_hx_gather_hero_battle_array_show_close(haxe.lang.DynamicObject e)
    {
        var thingsName = Reflect.field(e,"EventThingsName");
        // Show sets click layer 4, the same layer given to the slots. Hide restores layer 3 and
        // asks for the c_gatherbattlearray control to be destroyed.
        if (Runtime.RuntimeServices.EqualityOperator(thingsName, "Show"))
        {
            ClickLayer.NowClickLayer = 4;
        }
        else if (Runtime.RuntimeServices.EqualityOperator(thingsName, "Hide"))
        {          
            ClickLayer.NowClickLayer = 3;
            NotificationCenter.DefaultCenter().PostNotification(this,"On_Destory_Control","c_gatherbattlearray");  
        }
    }

    new public virtual void system_tip_show_text(Notification e)
    {
    }

    new public virtual void before_battle_prepare_hero_info_return(Notification e)
    {
    }

    new public virtual void before_battle_prepare_enemy_info_return(Notification e)
    {
    }

    //协议处理中心
    new public virtual void gather_hero_battle_array_on_msg_come(Notification e)
    {      
        // Routes each protocol message by its EventThingsName; names not listed here are ignored.
        var data = (haxe.lang.DynamicObject)(Runtime.RuntimeServices.Coerce(e.data, typeof(haxe.lang.DynamicObject)));
        var thingsName = Reflect.field(data,"EventThingsName");

        if (Runtime.RuntimeServices.EqualityOperator(thingsName, "HeroArrayPageInfoInit"))
            gather_hero_battle_array_on_receive_page_info((haxe.lang.DynamicObject)Runtime.RuntimeServices.Coerce(Reflect.field(data,"EventParam"), typeof(haxe.lang.DynamicObject)));
         else if (Runtime.RuntimeServices.EqualityOperator(thingsName, "Show") || Runtime.RuntimeServices.EqualityOperator(thingsName, "Hide"))         
             on_hx_gather_hero_battle_array_show_close(data);  
         else if (Runtime.RuntimeServices.EqualityOperator(thingsName, "ErrorHandling"))        
             NotificationCenter.DefaultCenter().PostNotification(this,"system_tip_show_text",data);
         else if (Runtime.RuntimeServices.EqualityOperator(thingsName, "GetHeroInfo")) 
         {  var heroType = (string)Runtime.RuntimeServices.Coerce(Reflect.field(Reflect.field(data,"EventParam"),"HeroType"), typeof(string));
            // Hero info is re-posted under a name specific to Me or Enemy; any other HeroType is
            // dropped.
            if (heroType == "Me")
                NotificationCenter.DefaultCenter().PostNotification(this,"gather_hero_battle_array_hero_info_return",Reflect.field(data,"EventParam"));
             else if (heroType == "Enemy")
                 NotificationCenter.DefaultCenter().PostNotification(this,"gather_hero_battle_array_enemy_info_return",Reflect.field(data,"EventParam"));
         } 
         else if (Runtime.RuntimeServices.EqualityOperator(thingsName, "Update"))         
             gather_hero_battle_array_on_refresh_page_info(Reflect.field(data,"EventParam"));
    }

    /// <summary>
    /// Compares the new lineup with peopleList slot by slot, always reading exactly nine entries to
    /// match the nine-element arrays.
    /// </summary>
    new public virtual void gather_hero_battle_array_on_refresh_page_info(object e)
    {
        var myLineup = e;
        object formationState = null;
        haxe.lang.DynamicObject mugaiEventParam = new haxe.lang.DynamicObject();
        object tableId = null;
        object heroHeadIcon = null;
        string needHeroName = null;

        for (var i = 0; i < 9; ++i)
        {
            //通用数据收集
            var playerTempInfo = HxArray.getChildByIndex((Array)Runtime.RuntimeServices.Coerce(myLineup, typeof(Array)), i);
            formationState = Reflect.field(playerTempInfo,"EquipHeroInfo");
            mugaiEventParam = new haxe.lang.DynamicObject();
            Reflect.setField(mugaiEventParam,"MugaiId",i);

            if (formationState != null)
            {
                var mugaiHeroId = (string)Runtime.RuntimeServices.Coerce(Reflect.field(formationState,"HeroId"), typeof(string));
                needHeroName = (string)Runtime.RuntimeServices.Coerce(Reflect.field(formationState,"ModelName"), typeof(string));//模型
                heroHeadIcon = Reflect.field(formationState,"HeadMap");
                tableId = Reflect.field(playerTempInfo,"TableId");
                // There are three cases. An empty slot gets a new doll and head icon. A slot
                // holding a different hero id has its old doll destroyed and is then rebuilt. The
                // same hero id keeps its doll untouched. Example: if slot 3 holds id A and the
                // update gives B, A's doll is destroyed and B's is built.
                if (peopleList[i] == null)
                {
                    CreateHeroModel(needHeroName,"my",i,mugaiHeroId,(haxe.lang.DynamicObject)Runtime.RuntimeServices.Coerce(formationState, typeof(haxe.lang.DynamicObject)));
                    UI.SetObjMesh(Viewer.ButtonMoveBox[i],(haxe.lang.DynamicObject)Runtime.RuntimeServices.Coerce(heroHeadIcon, typeof(haxe.lang.DynamicObject)));
                }
                else if (peopleList[i] != null && peopleList[i] != mugaiHeroId)
                {
                    peopledollList[i].Destroy();
                    peopleList[i] = null;
                    peopledollList[i] = null;
                    CreateHeroModel(needHeroName,"my",i,mugaiHeroId,(haxe.lang.DynamicObject)Runtime.RuntimeServices.Coerce(formationState, typeof(haxe.lang.DynamicObject)));
                    UI.SetObjMesh(Viewer.ButtonMoveBox[i],(haxe.lang.DynamicObject)Runtime.RuntimeServices.Coerce(heroHeadIcon, typeof(haxe.lang.DynamicObject)));
                }

                Reflect.setField(mugaiEventParam, "State", true);
                Reflect.setField(mugaiEventParam, "ClickLayer", 4);
        
            }
            else if (formationState == null)//显示空阵型
            {
                //删除
                if (peopleList[i] != null)
                {
                    peopledollList[i].Destroy();
                    peopledollList[i] = null;
                }
                peopleList[i] = null;
                Reflect.setField(mugaiEventParam, "State", false);
                Reflect.setField(mugaiEventParam, "ClickLayer", 4);
            }
   
            // Posted for all nine slots, changed or not, so every mugai gets the current state.
            Msger.PostNotification(this,"on_MugaiState",mugaiEventParam);
        }//刷新
    }

    /// <summary>
    /// Builds one doll under its slot's transform. Only player dolls are recorded in peopleList and
    /// peopledollList, so refresh never destroys enemy dolls. For player dolls, equipHeroInfo must
    /// be non-null, because ShowWing is read from it.
    /// </summary>
    private void CreateHeroModel(string _modelName,string _type,int _pos,string _heroId,haxe.lang.DynamicObject equipHeroInfo)
    {
        var hero = new C_PeopleDoll();
        Vector3 _pos1 = new Vector3();
        Vector3 _rot1 = new Vector3();
        Vector3 _scale1 = new Vector3();

        if (_type == "Enemy")
        {   
            hero.Build(Msger,_modelName,Viewer.EnemyHeros[_pos].transform,this.gameObject.transform); 
            
            // One enemy model uses a lower y offset instead of enemyPos.
            if (_modelName != "hz-jingyubula")
               _pos1 = enemyPos;
            else
               _pos1 = new Vector3(0.00009921193f,-0.2759036f,0);  

            _rot1 = enemyRot;
            _scale1 = enemyScale;
        }
        else
        { 
            //创建主角
            peopleList[_pos] = _heroId;
            peopledollList[_pos] = hero;

            hero.Build(Msger,_modelName,Viewer.MyHeros[_pos].transform,this.gameObject.transform); 
 
            _pos1 = myPos;
            _rot1 = myRot;
            _scale1 = myScale;  
        }

        //位置方向和大小
        M_PeopleDoll peopel_controller = hero.Modeler;
        if (_modelName == "hz-BOSSheihuzi")
        {
			// This model must have children named Fire_effect and RunesOnGround. Otherwise Find
			// returns null and the SetActive calls cannot run.
			Transform Obj3D = peopel_controller.Viewer.Model3D;
			
		    Transform Fire_effect = Obj3D.transform.Find("Fire_effect");
	        Fire_effect.gameObject.SetActive(false);
			
		    Transform Rune_effect = Obj3D.transform.Find("RunesOnGround");
		    Rune_effect.gameObject.SetActive(false);
		}
        peopel_controller.SetPeopleLocationAndRoate(_pos1,_rot1);
        peopel_controller.SetPeopleScale(_scale1);

        // Dolls on this screen show no name or blood bar and start in the idle animation.
        peopel_controller.HideName();
        peopel_controller.HideBloodBar();
        peopel_controller.Play("idle");
        //翅膀
        if (_type != "Enemy")
            if (Runtime.RuntimeServices.UnboxBoolean(Reflect.field(equipHeroInfo,"ShowWing")))
            {
                var wingId = Runtime.RuntimeServices.UnboxInt32(Reflect.field(equipHeroInfo,"WingId"));
                peopel_controller.SetWing(wingId);
                if (_modelName == "hz-wukong")//目前猴子特殊？
                    peopel_controller.Play("idle");
                else
                    peopel_controller.Play("idle1");
            }
        // Each build announces its slot's hero id on Msger. For enemies this is the empty string
        // the caller passes in.
        var heroMugai = new haxe.lang.DynamicObject();
        Reflect.setField(heroMugai,"MugaiId",_pos);
        Reflect.setField(heroMugai,"HeroId",_heroId);
        Msger.PostNotification(this,"on_MugaiInfoUpdate",heroMugai);

    }//创英雄

	new public virtual void DragLogicR(Notification e)
	{
		var temp = e.data;
		// The drag result carries EndPos and HeroId. EndPos is compared against the localPosition
		// of the check points.
		Vector3 endPos = (Vector3)Reflect.field(temp,"EndPos");
		var heroId = Reflect.field(temp,"HeroId");
		float valueMin = 100000;
		Vector2 endPos2 = new Vector2 (endPos.x,endPos.y); 

	    int changePos = 0;
		// OutCheckPoints[0] bounds the right and bottom edges and OutCheckPoints[1] bounds the
		// left and top. A drop outside that rectangle is ignored.
		if (endPos.x > Viewer.OutCheckPoints[0].transform.localPosition.x || endPos.x < Viewer.OutCheckPoints[1].transform.localPosition.x || endPos.y > Viewer.OutCheckPoints[1].transform.localPosition.y || endPos.y < Viewer.OutCheckPoints[0].transform.localPosition.y)
		return;

		// Picks the nearest of the nine D2DPoints by x/y distance. The strict < keeps the lower
		// index on a tie, and changePos stays 0 if no point is closer than 100000.
		for (int i = 0; i < 9;i++)
		{
			Vector2 tempPos = new Vector2 (Viewer.D2DPoints[i].transform.localPosition.x,Viewer.D2DPoints[i].transform.localPosition.y);
			var disPos = Vector2.Distance(endPos2,tempPos);
			
			if (disPos < valueMin)
			{
				valueMin = disPos;
				changePos = i;
			}		
		}
		
		// If the target slot is empty, equipping the dragged hero there is requested. If it holds
		// a different hero, a swap of the two ids is requested. Dropping a hero on its own slot
		// does nothing.
		if(peopleList[changePos] == null)
		   leftToRight((string)Runtime.RuntimeServices.Coerce(heroId, typeof(string)),changePos);
		
		else if (!Runtime.RuntimeServices.EqualityOperator(heroId, peopleList[changePos]))	
		   rightExchange(peopleList[changePos],(string)Runtime.RuntimeServices.Coerce(heroId, typeof(string)));
	}

    /// <summary>
    /// Asks the main handler to swap two equipped heroes, identified by hero id rather than by
    /// slot.
    /// </summary>
    private void rightExchange(string _heroId1,string _heroId2)
    {
       haxe.lang.DynamicObject wantsInfo1 = new haxe.lang.DynamicObject();
       Reflect.setField(wantsInfo1,"EquipPos1",_heroId1);
       Reflect.setField(wantsInfo1,"EquipPos2",_heroId2);

       haxe.lang.DynamicObject to_main_info1 = new haxe.lang.DynamicObject();
       Reflect.setField(to_main_info1, "EventType", "click");
       Reflect.setField(to_main_info1,"EventNode", "GatherHero");		
       Reflect.setField(to_main_info1, "EventFrom", "UIGatherHeroBattleArray");
       Reflect.setField(to_main_info1,"EventThingsName", "RightToRight");
       Reflect.setField(to_main_info1,"EventParam", wantsInfo1);

       NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", to_main_info1);
    }

    /// <summary>
    /// Asks for hero id to be equipped at slot pos, then tells card listeners on Msger that the
    /// hero is equipped, without waiting for a reply.
    /// </summary>
    private void leftToRight(string id,int pos)
    {
       haxe.lang.DynamicObject wantsInfo2 = new haxe.lang.DynamicObject();
       Reflect.setField(wantsInfo2,"HeroToEquipId",id);
       Reflect.setField(wantsInfo2,"EquipPos",pos);

       haxe.lang.DynamicObject to_main_info2 = new haxe.lang.DynamicObject();
       Reflect.setField(to_main_info2, "EventType", "click");
       Reflect.setField(to_main_info2,"EventNode", "GatherHero");		
       Reflect.setField(to_main_info2, "EventFrom", "UIGatherHeroBattleArray");
       Reflect.setField(to_main_info2,"EventThingsName", "LeftToRight");
       Reflect.setField(to_main_info2,"EventParam", wantsInfo2);

       NotificationCenter.DefaultCenter().PostNotification(this, "main_on_event", to_main_info2);
     
	   var heroCard = new haxe.lang.DynamicObject ();
       Reflect.setField(heroCard,"HeroId",id);
       Reflect.setField(heroCard,"IsEquip",true);
       Msger.PostNotification(this,"on_card_info_update",heroCard);
    }

} //class
