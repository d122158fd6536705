/// <summary>
/// Drives a pre-battle lineup screen: it shows both sides' power, builds 3D hero dolls in enemy and
/// own slots, and turns button clicks and slot drags into requests. Init subscribes to the view's
/// buttons, to the local Msger center for drop results and to the default center for page data,
/// then builds a C_Mugai per slot. Page-info and refresh notifications are the only places the
/// nine-slot arrays peopleList and peopledollList change, through CreateHeroModel for own heroes.
/// Clicks and drops never edit the lineup locally; they post "main_on_event" dispatch objects, and
/// each slot's state is reported back on Msger as "on_MugaiState".
/// </summary>
[System.Serializable]
public class M_BeforeBattlePrepare : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// View that supplies the buttons, slot transforms, check points and text objects; it must be
	/// assigned before Init runs.
	/// </summary>
	public V_BeforeBattlePrepare Viewer;
	/// <summary>
	/// Local notification center shared with the slot controls and dolls; drop events arrive on it
	/// and slot state and info updates are posted to it.
	/// </summary>
	public NotificationCenter Msger;
	
	private TinyUI UI;
	
	/// <summary>
	/// Enemy doll placement relative to its slot; the rotation turns enemies 147.72 degrees about Y
	/// while own dolls keep zero rotation.
	/// </summary>
	private UnityEngine.Vector3 enemyPos;
	private UnityEngine.Vector3 enemyRot;
	private UnityEngine.Vector3 enemyScale;
	
	private UnityEngine.Vector3 myPos;
	private UnityEngine.Vector3 myRot;
	private UnityEngine.Vector3 myScale;
	
	/// <summary>
	/// Set by the page-info handler and checked by on_release, so the first-pass button does
	/// nothing until page data shows a player.
	/// </summary>
	private bool isFirstPlayerExist;
	
	/// <summary>
	/// Hero id in each of the nine own slots, or null when empty; written only for own heroes in
	/// CreateHeroModel and read by refresh and drag logic.
	/// </summary>
	private string[] peopleList = new string[9];
	/// <summary>
	/// Doll built for the matching peopleList slot, kept so refresh can destroy it when the slot's
	/// hero changes or leaves.
	/// </summary>
	private C_PeopleDoll[] peopledollList = new C_PeopleDoll[9];
	
	/// <summary>
	/// Position vectors for both sides are identical; only rotation differs. The hz-jingyubula
	/// model overrides position in CreateHeroModel.
	/// </summary>
	public M_BeforeBattlePrepare()
	{	
		UI = TinyUI.Instance();
		
		enemyPos = new UnityEngine.Vector3(9.921193e-5f,0.00549568f,0f);
		enemyRot = new UnityEngine.Vector3(0,147.72f,0);
		enemyScale = new UnityEngine.Vector3(0.15f,0.15f,0.15f);
		
		myPos = new UnityEngine.Vector3(9.921193e-5f,0.00549568f,0f);
		myRot = new UnityEngine.Vector3(0,0,0);
		myScale = new UnityEngine.Vector3(0.15f,0.15f,0.15f);
	}
	
	public virtual void Init ()
	{
		// All three buttons report to on_release, which tells them apart by the clicked
		// gameObject.
		Viewer.FightBtn.AddObserver(this,"on_release");
		Viewer.CloseBtn.AddObserver(this,"on_release");
		Viewer.FirstPassPlayerBtn.AddObserver(this,"on_release");
		
		Msger.AddObserver(this,"DragLogicR");
		
		//add some msg watcher
		NotificationCenter.DefaultCenter().AddObserver(this,"before_battle_prepare_on_receive_page_info");
		NotificationCenter.DefaultCenter().AddObserver(this,"on_hx_before_battle_prepare_show_close");
		NotificationCenter.DefaultCenter().AddObserver(this,"system_tip_show_text");
		NotificationCenter.DefaultCenter().AddObserver(this,"before_battle_prepare_hero_info_return");
		NotificationCenter.DefaultCenter().AddObserver(this,"before_battle_prepare_enemy_info_return");
		NotificationCenter.DefaultCenter().AddObserver(this,"before_battle_prepare_on_refresh_page_info");
		
		// Every head button gets EmptySlip as its drag-back target, and each slot index gets a
		// C_Mugai; MyHeros must have at least as many entries as ButtonMoveBox.
		for(int i = 0; i < Viewer.ButtonMoveBox.Length;i++)
		{
			BattleArrayHeadButtonMove btnMove = (BattleArrayHeadButtonMove)Viewer.ButtonMoveBox[i].GetComponent("BattleArrayHeadButtonMove");
			btnMove.set_drag_back(Viewer.EmptySlip,Viewer.EmptySlip.transform);
			
			C_Mugai mugai = new C_Mugai();
			mugai.Build(Msger,Viewer.MyHeros[i],gameObject,i);
		}
		
//3层界面构建完毕
		NotificationCenter.DefaultCenter().PostNotification(this,"CreatePerfabDone");
	}
	
	/// <summary>
	/// Each branch posts the same node and source fields and differs only in EventThingsName; Hide
	/// sends string.Empty as EventParam, the others send null.
	/// </summary>
	public virtual void on_release(Notification e)
	{
		object obj = e.data;
		// Built before the match, so a click on an unmatched object just drops it.
		haxe.lang.DynamicObject dispatch = new haxe.lang.DynamicObject();
		
		
		if(obj == Viewer.FightBtn.gameObject)
		{
			Reflect.setField(dispatch,"EventType","click");
			Reflect.setField(dispatch,"EventNode","Battle_Array_Before_Battle_Prepare");
			Reflect.setField(dispatch,"EventFrom","UIBattle_Array_Before_Battle_Prepare");
			Reflect.setField(dispatch,"EventThingsName","DuplicateFight");
			Reflect.setField(dispatch,"EventParam",null);
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",dispatch);
		}
		
		else if(obj == Viewer.CloseBtn.gameObject)
		{
			Reflect.setField(dispatch,"EventType","click");
			Reflect.setField(dispatch,"EventNode","Battle_Array_Before_Battle_Prepare");
			Reflect.setField(dispatch,"EventFrom","UIBattle_Array_Before_Battle_Prepare");
			Reflect.setField(dispatch,"EventThingsName","Hide");
			Reflect.setField(dispatch,"EventParam",string.Empty);
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",dispatch);
		}
		
		else if((obj == Viewer.FirstPassPlayerBtn.gameObject)&& isFirstPlayerExist)
		{
			// Reached only when isFirstPlayerExist is true; otherwise the click is ignored.
			Reflect.setField(dispatch,"EventType","click");
			Reflect.setField(dispatch,"EventNode","Battle_Array_Before_Battle_Prepare");
			Reflect.setField(dispatch,"EventFrom","UIBattle_Array_Before_Battle_Prepare");
			Reflect.setField(dispatch,"EventThingsName","FirstPass");
			Reflect.setField(dispatch,"EventParam",null);
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",dispatch);
		
			
		}
		

	}
	

	/// <summary>
	/// Expects EnemyHeroInfo and MyHeroInfo arrays, a ChapterInfo with FirstPassPlayer and
	/// ChapterPraise, and both power values.
	/// </summary>
	public virtual void before_battle_prepare_on_receive_page_info(Notification e)
	{
		object json = e.data;
		object enemyHeroInfoArr = Reflect.field(json,"EnemyHeroInfo");
		object myHeroInfoArr = Reflect.field(json,"MyHeroInfo");
		object chapterInfo = Reflect.field(json,"ChapterInfo");
		
		object myPower = Reflect.field(json,"MyPower");
		object enemyPower = Reflect.field(json,"EnemyPower");
		
		
		
		object firstPassPlayer = Reflect.field(chapterInfo,"FirstPassPlayer");
		object chapterPraise = Reflect.field(chapterInfo,"ChapterPraise");
		
    //力量显示
		UI.SetObjText(Viewer.MyForcesNum,myPower);
		UI.SetObjText(Viewer.EnemyForcesNum,enemyPower);
		
		
		// Places the enemy label left of its number: x = number x minus rendered text width minus
		// label scale x, e.g. 2.0 - 0.5 - 0.3 = 1.2.
		float xx =Viewer.EnemyForcesNum.transform.localPosition.x - ((UnityEngine.TextMesh)Viewer.EnemyForcesNum.GetComponent(typeof(UnityEngine.TextMesh))).renderer.bounds.size.x - Viewer.EnemyForcesDes.transform.localScale.x;
		UnityEngine.Vector3 des = Viewer.EnemyForcesDes.transform.localPosition;
		des.x = xx;		
		Viewer.EnemyForcesDes.transform.localPosition = des;
				
		
		
		int enemyHeroArrLength = HxArray.getLength((Array)enemyHeroInfoArr);
		int myHeroArrLength = HxArray.getLength((Array)myHeroInfoArr);

		int tableId = 0;
		haxe.lang.DynamicObject equipHeroInfo = null;
		string modelName = null;

		
		//敌方信息显示
		for(int i = 0;i < enemyHeroArrLength;i++)
		{
			// Slot index i picks the EnemyHeros transform; entries with null EquipHeroInfo get no
			// doll.
			object heroinfo = HxArray.getChildByIndex((Array)enemyHeroInfoArr,i);
			tableId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(heroinfo,"TableId"));
			equipHeroInfo = (haxe.lang.DynamicObject)Reflect.field(heroinfo,"EquipHeroInfo");
			

			if(equipHeroInfo != null)
			{
				modelName = (string)Reflect.field(equipHeroInfo,"ModelName");

				CreateHeroModel(modelName,"Enemy",i,string.Empty,equipHeroInfo);
			}
				

		}
		
		//我方信息显示
		for(int j = 0;j < myHeroArrLength;j++)
		{
			object heroinfo = HxArray.getChildByIndex((Array)myHeroInfoArr,j);
			tableId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(heroinfo,"TableId"));
			equipHeroInfo = (haxe.lang.DynamicObject)Reflect.field(heroinfo,"EquipHeroInfo");
			
			// One state object per own slot, posted at the end of each pass with ClickLayer 1
			// whether or not the slot holds a hero.
			haxe.lang.DynamicObject mugaiState = new haxe.lang.DynamicObject();
			Reflect.setField(mugaiState,"MugaiId",j);
			
			if(equipHeroInfo != null)
			{
				object heroId = Reflect.field(equipHeroInfo,"HeroId");
				object HeadMap = Reflect.field(equipHeroInfo,"HeadMap");
				
				modelName = (string)Reflect.field(equipHeroInfo,"ModelName");
				
				UI.SetObjMesh(Viewer.ButtonMoveBox[j],(haxe.lang.DynamicObject)HeadMap);
				
				CreateHeroModel(modelName,"my",j,(string)heroId,equipHeroInfo);
				
				Reflect.setField(mugaiState,"State",true);
				Reflect.setField(mugaiState,"ClickLayer",1);
				
				haxe.lang.DynamicObject mugaiinfoeq = new haxe.lang.DynamicObject();
				Reflect.setField(mugaiinfoeq,"MugaiId",j);
				Reflect.setField(mugaiinfoeq,"HeroId",heroId);
				
				// CreateHeroModel also posts on_MugaiInfoUpdate for this slot, so an occupied slot
				// sends it twice.
				Msger.PostNotification(this,"on_MugaiInfoUpdate",mugaiinfoeq);
			}
			else
			{
				peopleList[j] = null;
				
				Reflect.setField(mugaiState,"State",false);
				Reflect.setField(mugaiState,"ClickLayer",1);
			}
			
			Msger.PostNotification(this,"on_MugaiState",mugaiState);
		}
		
		
	
		// Praise text is replaced only when the value converts to true under Boo's rules;
		// otherwise the previous text stays.
		if(Boo.Lang.Runtime.RuntimeServices.ToBool(chapterPraise))
		{
			Viewer.ChapterPraise.change_text((string)chapterPraise);
		}
		
		// Only an exact empty string counts as no player and shows the placeholder; a null value
		// is not equal to it and counts as present.
		isFirstPlayerExist = !object.Equals(firstPassPlayer,string.Empty);
		if(object.Equals(firstPassPlayer,string.Empty))
			UI.SetObjText(Viewer.FirstPassPlayerText,"无");
		else
			UI.SetObjText(Viewer.FirstPassPlayerText,firstPassPlayer);
		
	}
	
	/// <summary>
	/// Show raises the click layer to 1; Hide lowers it to 0 and asks for the
	/// "c_beforebattleprepare" controller to be destroyed; other values are ignored.
	/// </summary>
	public virtual void on_hx_before_battle_prepare_show_close(Notification e)
	{
		object eventType = Reflect.field(e.data,"EventThingsName");
		
		if(object.Equals(eventType,"Show"))
		{
			ClickLayer.NowClickLayer = 1;
		}
		else if(object.Equals(eventType,"Hide"))
		{
			ClickLayer.NowClickLayer = 0;
			NotificationCenter.DefaultCenter().PostNotification(this,"On_Destory_Control","c_beforebattleprepare");
		}
	}
	
	/// <summary>
	/// Subscribed in Init but does nothing; the same holds for the next two handlers.
	/// </summary>
	public virtual void system_tip_show_text(Notification e)
	{
	}
	
	public virtual void before_battle_prepare_hero_info_return(Notification e)
	{
	}
	
	public virtual void before_battle_prepare_enemy_info_return(Notification e)
	{
	}
	
	public virtual void before_battle_prepare_on_refresh_page_info (Notification e)
	{
		// Takes the own-slot array directly and reads indices 0 to 8, so it needs at least nine
		// entries.
		object myHeroInfoArr = e.data;
		int i = 0;
	
		for(i = 0;i < 9;i++)
		{
			object mug = HxArray.getChildByIndex((Array)myHeroInfoArr,i);
			object eq = Reflect.field(mug,"EquipHeroInfo");
			
			haxe.lang.DynamicObject mugaiState = new haxe.lang.DynamicObject();
			Reflect.setField(mugaiState,"MugaiId",i);
			
			if(eq != null)
			{
				string heroId = (string)Reflect.field(eq,"HeroId");
				string modelName = (string)Reflect.field(eq,"ModelName");
				object HeadMap = Reflect.field(eq,"HeadMap");
				object mugaiId = Reflect.field(mug,"TableId");
				
				
				// Reconciles against the cached slot: empty cache builds a doll and head mesh; a
				// different hero destroys the old doll first; the same hero keeps its doll and
				// head mesh untouched.
				if(peopleList[i] == null)
				{
					CreateHeroModel(modelName,"my",i,heroId,(haxe.lang.DynamicObject)eq);
					//MugaiHead
					UI.SetObjMesh(Viewer.ButtonMoveBox[i],(haxe.lang.DynamicObject)HeadMap);
				}
				else
				{
					if(peopleList[i] != null && peopleList[i] != heroId)
					{
						C_PeopleDoll peo = peopledollList[i];
						peo.Destroy();
						
						peopleList[i] = null;
						peopledollList[i] = null;
						
						CreateHeroModel(modelName,"my",i,heroId,(haxe.lang.DynamicObject)eq);
						//MugaiHead
						UI.SetObjMesh(Viewer.ButtonMoveBox[i],(haxe.lang.DynamicObject)HeadMap);
					}
				}
				
				Reflect.setField(mugaiState,"State",true);
				Reflect.setField(mugaiState,"ClickLayer",1);
			}
			else if(eq == null)
			{
				// A slot that lost its hero has its doll destroyed and both arrays cleared.
				if(peopleList[i] != null)
				{
					C_PeopleDoll peo = peopledollList[i];
					peo.Destroy();
					
					peopledollList[i] = null;
				}
				
				peopleList[i] = null;
				
				Reflect.setField(mugaiState,"State",false);
				Reflect.setField(mugaiState,"ClickLayer",1);
			}
			
			Msger.PostNotification(this,"on_MugaiState",mugaiState);
		}
	}
	
	
	/// <summary>
	/// Builds a doll under the slot transform; any _type other than exactly "Enemy" is treated as
	/// own side, and enemy dolls are never stored, so refresh never touches them.
	/// </summary>
	private void CreateHeroModel(string _modelName,string _type,int _pos,string _heroId,haxe.lang.DynamicObject equipHeroInfo)
	{
		C_PeopleDoll heroDoll = new C_PeopleDoll();
		
		UnityEngine.Vector3 pos = new UnityEngine.Vector3();
		UnityEngine.Vector3 rot = new UnityEngine.Vector3();
		UnityEngine.Vector3 sca = new UnityEngine.Vector3();
		
		if(_type == "Enemy")
		{
			heroDoll.Build(Msger,_modelName,Viewer.EnemyHeros[_pos].transform,gameObject.transform);
			// hz-jingyubula uses a lower Y offset on both sides instead of the shared position.
			if(_modelName != "hz-jingyubula")
				pos = enemyPos;
			else
				pos = new UnityEngine.Vector3(9.921193e-05f,-0.2759036f,0f);
			rot = enemyRot;
			sca = enemyScale;
		}
		else
		{
			peopleList[_pos] = _heroId;
			peopledollList[_pos] = heroDoll;
			
			heroDoll.Build(Msger,_modelName,Viewer.MyHeros[_pos].transform,gameObject.transform);
			if(_modelName != "hz-jingyubula")
				pos = myPos;
			else
				pos = new UnityEngine.Vector3(9.921193e-05f,-0.2759036f,0f);
			rot = myRot;
			sca = myScale;
		}
		
		//人物信息设置
		M_PeopleDoll heroModel = heroDoll.Modeler;
		
		// Transform.Find returns null when a child is missing, so this model must contain both
		// Fire_effect and RunesOnGround.
		if(_modelName == "hz-BOSSheihuzi")
		{
			UnityEngine.Transform model3D = heroModel.Viewer.Model3D;
			UnityEngine.Transform fire_effectTrans = model3D.transform.Find("Fire_effect");
			fire_effectTrans.gameObject.SetActive(false);
			UnityEngine.Transform RunesOnGroundTrans = model3D.transform.Find("RunesOnGround");
			RunesOnGroundTrans.gameObject.SetActive(false);
		}
		
		heroModel.SetPeopleLocationAndRoate(pos,rot);
		heroModel.SetPeopleScale(sca);
		heroModel.HideName();
		heroModel.HideBloodBar();
		heroModel.Play("idle");
		
		// Own heroes only: ShowWing is unboxed as a bool, the wing is set, then idle is replaced
		// by idle1 except for hz-wukong.
		if(_type != "Enemy")
		{
			if(Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(equipHeroInfo,"ShowWing")))
			{
				int wingId = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(equipHeroInfo,"WingId"));
				heroModel.SetWing(wingId);
				
				if(_modelName == "hz-wukong")
					heroModel.Play("idle");
				else
					heroModel.Play("idle1");
			}
		}
		
		// Enemy dolls also post this, with the empty hero id they were given.
		haxe.lang.DynamicObject tempInfo = new haxe.lang.DynamicObject();
		Reflect.setField(tempInfo,"MugaiId",_pos);
		Reflect.setField(tempInfo,"HeroId",_heroId);
		Msger.PostNotification(this,"on_MugaiInfoUpdate",tempInfo);
	}
	
	
	//拖动逻辑
	public virtual void DragLogicR(Notification e)
	{
		// EndPos is unboxed to Vector3 and compared against local positions of the check points.
		object evt = e.data;
		UnityEngine.Vector3 endPos = (UnityEngine.Vector3)Reflect.field(evt,"EndPos");
		object heroId = Reflect.field(evt,"HeroId");
		
		
		float len = 100000f;
		UnityEngine.Vector2 endpos = new UnityEngine.Vector2(endPos.x,endPos.y);

		int finalPos = 0;
		
		// OutCheckPoints[0] gives max x and min y, [1] gives min x and max y; drops outside that
		// rectangle are ignored.
		if(	endPos.x <= Viewer.OutCheckPoints[0].transform.localPosition.x && 
			endPos.x >= Viewer.OutCheckPoints[1].transform.localPosition.x &&
			endPos.y <= Viewer.OutCheckPoints[1].transform.localPosition.y  &&
			endPos.y >= Viewer.OutCheckPoints[0].transform.localPosition.y 
		)
		{
			
			// Picks the nearest of the nine D2DPoints; ties keep the lower index. Example: drop at
			// (1,0) with points (0,0) and (3,0) gives distances 1 and 2, so slot 0.
			for(int i = 0;i < 9;i++)
			{
				UnityEngine.Vector2 temp = new UnityEngine.Vector2(Viewer.D2DPoints[i].transform.localPosition.x,Viewer.D2DPoints[i].transform.localPosition.y); 
				float distance = UnityEngine.Vector2.Distance(endpos,temp);
				
				if(distance < len)
				{
					len = distance;
					finalPos = i;
				}
			}
			
				// Empty target asks to place the dragged hero; a target holding another hero asks
				// to swap; dropping on the same hero does nothing.
				if(peopleList[finalPos] == null)
				{
					leftToRight((string)heroId,finalPos);
				}
				
				// A drop on another hero's slot swaps the two.
				else if(!object.Equals(heroId,peopleList[finalPos]))
				{					
					rightExchange(peopleList[finalPos],(string)heroId);
				}
		}
	}
	
	/// <summary>
	/// EquipPos1 is the hero already in the target slot and EquipPos2 the dragged one; posted as
	/// RightToRight.
	/// </summary>
	private void rightExchange(string _heroId1,string _heroId2)//heroid1->heroid2
	{

		haxe.lang.DynamicObject initInfo = new haxe.lang.DynamicObject();
		Reflect.setField(initInfo,"EquipPos1",_heroId1);
		Reflect.setField(initInfo,"EquipPos2",_heroId2);
		
		
		haxe.lang.DynamicObject dispatch = new haxe.lang.DynamicObject();
		Reflect.setField(dispatch,"EventType","click");
		Reflect.setField(dispatch,"EventNode","Battle_Array_Before_Battle_Prepare");
		Reflect.setField(dispatch,"EventFrom","UIBattle_Array_Before_Battle_Prepare");
		Reflect.setField(dispatch,"EventThingsName","RightToRight");
		Reflect.setField(dispatch,"EventParam",initInfo);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",dispatch);

	}
		
	/// <summary>
	/// Posts LeftToRight with the hero and slot index, then tells Msger the card is equipped before
	/// any refresh confirms it.
	/// </summary>
	private void leftToRight(string id,int pos)
	{
		haxe.lang.DynamicObject initInfo = new haxe.lang.DynamicObject();
		Reflect.setField(initInfo,"HeroToEquipId",id);
		Reflect.setField(initInfo,"EquipPos",pos);
		
		
		haxe.lang.DynamicObject dispatch = new haxe.lang.DynamicObject();
		Reflect.setField(dispatch,"EventType","click");
		Reflect.setField(dispatch,"EventNode","Battle_Array_Before_Battle_Prepare");
		Reflect.setField(dispatch,"EventFrom","UIBattle_Array_Before_Battle_Prepare");
		Reflect.setField(dispatch,"EventThingsName","LeftToRight");
		Reflect.setField(dispatch,"EventParam",initInfo);
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",dispatch);
		
		

		haxe.lang.DynamicObject heroSwithInfo = new haxe.lang.DynamicObject();
		Reflect.setField(heroSwithInfo,"HeroId",id);
		Reflect.setField(heroSwithInfo,"IsEquip",true);
		Msger.PostNotification(this,"on_card_info_update",heroSwithInfo);
	}

	
	
}
