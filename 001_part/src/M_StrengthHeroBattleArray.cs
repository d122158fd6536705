/*
 * Runs a nine-slot battle-array screen. It subscribes to button, drag and page-data notifications,
 * builds 3D hero dolls for the enemy and player slots, and turns user actions into "main_on_event"
 * requests instead of changing slot data itself. Page data arrives through
 * Strength_hero_battle_array_on_msg_come, which dispatches on EventThingsName to the first build,
 * the refresh, show/hide, or forwarding. peopleList and peopledollList track each player slot's
 * hero id and doll: CreateHeroModel fills them and the refresh path compares against them. Init
 * has to run first, because it registers every observer.
 */
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class M_StrengthHeroBattleArray : MonoBehaviour {
	public V_StrengthHeroBattleArray Viewer;
	/// <summary>
	/// Local notification center shared with the C_Mugai slots built in Init and with each doll.
	/// Drag results and per-slot updates travel on it, while screen-wide events go through
	/// NotificationCenter.DefaultCenter().
	/// </summary>
	public NotificationCenter Msger;
	TinyUI UI=TinyUI.Instance();
	/// <summary>
	/// Base local placement for enemy dolls, applied by CreateHeroModel after the doll is built.
	/// The model named "hz-jingyubula" replaces this position with its own lower y value.
	/// </summary>
	Vector3 enemyPos=(new Vector3(9.921193e-05f,0.00549568f,0));
	Vector3 enemyRot=(new Vector3(0,147.72f,0));
	Vector3 enemyScale=(new Vector3(0.15f,0.15f,0.15f));
	Vector3 myPos=(new Vector3(9.921193e-05f,0.00549568f,0));
	Vector3 myRot=(new Vector3(0,0,0));
	Vector3 myScale=(new Vector3(0.15f,0.15f,0.15f));
	bool isFirstPlayerExist=false;
	/// <summary>
	/// Indexed by player slot 0–8. An entry is the hero id shown in that slot, or null when the
	/// slot is empty. peopledollList at the same index holds that hero's doll, and CreateHeroModel
	/// sets both entries together.
	/// </summary>
	string[] peopleList=(new string[9]);
	C_PeopleDoll[] peopledollList=(new C_PeopleDoll[9]);
	/// <summary>
	/// Observers are registered by method name, so the strings must match methods here. Button
	/// releases go to on_release, drag ends posted on Msger go to DragLogicR, and default-center
	/// messages go to the methods with the same names.
	/// </summary>
	public virtual void Init (){
		Viewer.FightBtn.AddObserver(this,"on_release");
		Viewer.CloseBtn.AddObserver(this,"on_release");
		Msger.AddObserver(this,"DragLogicR");
		NotificationCenter.DefaultCenter().AddObserver(this,"Strength_hero_battle_array_on_msg_come");
		NotificationCenter.DefaultCenter().AddObserver(this,"system_tip_show_text");
		NotificationCenter.DefaultCenter().AddObserver(this,"before_battle_prepare_hero_info_return");
		NotificationCenter.DefaultCenter().AddObserver(this,"before_battle_prepare_on_receive_page_info");
		NotificationCenter.DefaultCenter().AddObserver(this,"before_battle_prepare_enemy_info_return");
		// Each head button drags back to EmptySlip. Each slot's C_Mugai is built with Msger, the
		// matching MyHeros entry and index i, so MyHeros needs at least as many entries as
		// ButtonMoveBox. Later MugaiId values use the same index.
		for (int i=0;i<Viewer.ButtonMoveBox.Length;i++) {
			BattleArrayHeadButtonMove bmb=(BattleArrayHeadButtonMove)Viewer.ButtonMoveBox[i].GetComponent( "BattleArrayHeadButtonMove");
			bmb.set_drag_back(Viewer.EmptySlip,Viewer.EmptySlip.transform);
			C_Mugai cm=new C_Mugai();
			cm.Build(Msger,Viewer.MyHeros[i],gameObject,i);
		}
		NotificationCenter.DefaultCenter().PostNotification(this,"CreatePerfabDone");
	}
	/// <summary>
	/// Finds the pressed button by comparing the notification data with each button's game object,
	/// then posts one click event with EventThingsName "Fight" (null param) or "Hide" (empty-string
	/// param). Any other data is ignored.
	/// </summary>
	public virtual void on_release (Notification e){
		object data=e.data;
		DynamicObject eventInfo=new DynamicObject();
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(data, Viewer.FightBtn.gameObject)) {
			Reflect.setField(eventInfo,("EventType"),("click") );
			Reflect.setField(eventInfo,("EventNode"),("StrengthHero") );
			Reflect.setField(eventInfo,("EventFrom"),("UIStrengthHeroBattleArray") );
			Reflect.setField(eventInfo,("EventThingsName"),("Fight") );
			Reflect.setField(eventInfo,("EventParam"),(null));
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventInfo);
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(data, Viewer.CloseBtn.gameObject)) {
			Reflect.setField(eventInfo,("EventType"),("click") );
			Reflect.setField(eventInfo,("EventNode"),("StrengthHero") );
			Reflect.setField(eventInfo,("EventFrom"),("UIStrengthHeroBattleArray") );
			Reflect.setField(eventInfo,("EventThingsName"),("Hide") );
			Reflect.setField(eventInfo,("EventParam"),(string.Empty));
			NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventInfo);
		}
	}
	/// <summary>
	/// First build of the page. Enemy dolls are placed by their index in EnemyHeroInfo and player
	/// dolls by their index in MyHeroInfo, so each array must fit within EnemyHeros and MyHeros.
	/// Every player slot gets an on_MugaiState message.
	/// </summary>
	public virtual void Strength_hero_battle_array_on_receive_page_info (DynamicObject e){
		DynamicObject data=e;
		object gatherHeroInfo=Reflect.field(data,"GatherHeroInfo");
		object enemyHeroInfo=Reflect.field(data,"EnemyHeroInfo");
		object myHeroInfo=Reflect.field(data,"MyHeroInfo");
		object chapterInfo=Reflect.field(data,"ChapterInfo");
		object strengthenHeroInfo=Reflect.field(data,"StrengthenHeroInfo");
		// After the enemy loop this holds the HeadMap of the last enemy entry that has
		// EquipHeroInfo. For example, if only enemies 0 and 2 have it, enemy 2's map is used for
		// GatherEnemyIcon. It stays null if no enemy has it.
		DynamicObject headMap=null;
		int enemyLength=HxArray.getLength((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(enemyHeroInfo, typeof(Array)));
		int heroLength=HxArray.getLength((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(myHeroInfo, typeof(Array)));
		int tableId=default(int);
		DynamicObject equipHeroInfo=null;
		string modelName=null;
		// Fields of the single strengthen-target hero, shown in the gather-enemy panel at the end
		// of this method.
		object heroStrengthenIntro=Reflect.field(strengthenHeroInfo,"HeroStrengthenIntro");
		object heroStrengthenTips=Reflect.field(strengthenHeroInfo,"HeroStrengthenTips");
		object heroLevel=Reflect.field(strengthenHeroInfo,"HeroLevel");
		string heroNickName=Reflect.field(strengthenHeroInfo,"HeroNickName") as string;
		string heroColor=Reflect.field(strengthenHeroInfo,"HeroColor") as string;
		int i;
		for(i=0;i<enemyLength;i++) {
			object enemyinfo=HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(enemyHeroInfo, typeof(Array)),i);
			tableId=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(enemyinfo,"TableId"));
			equipHeroInfo=Reflect.field(enemyinfo,"EquipHeroInfo") as DynamicObject;
			// Enemy entries with no EquipHeroInfo are skipped, and no doll is built in their slot.
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(equipHeroInfo, null)) {
				modelName=Reflect.field(equipHeroInfo,"ModelName") as string;
				headMap=Reflect.field(equipHeroInfo,"HeadMap") as DynamicObject;
				CreateHeroModel(modelName,"Enemy",i,string.Empty,equipHeroInfo);
			}
		}
		object info;
		DynamicObject eventInfo;
		object heroId;
		object headMapInfo;
		DynamicObject sendInfo;
		int j;
		// For an equipped slot j, this sets the head icon, builds the doll (which records the hero
		// id in peopleList[j]), marks the state true and sends on_MugaiInfoUpdate. For an empty
		// slot it clears peopleList[j] and marks the state false. Both cases use click layer 4.
		for(j=0;j<heroLength;j++) {
			info=HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(myHeroInfo, typeof(Array)),j);
			tableId=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(info,"TableId"));
			equipHeroInfo=Reflect.field(info,"EquipHeroInfo") as DynamicObject;
			eventInfo=new DynamicObject();
			Reflect.setField(eventInfo,("MugaiId"),(j));
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(equipHeroInfo, null)) {
				heroId=Reflect.field(equipHeroInfo,"HeroId");
				headMapInfo=Reflect.field(equipHeroInfo,"HeadMap");
				modelName=Reflect.field(equipHeroInfo,"ModelName") as string;
				UI.SetObjMesh(Viewer.ButtonMoveBox[j],Reflect.field(equipHeroInfo,"HeadMap") as DynamicObject);
				CreateHeroModel(modelName,"my",j,Boo.Lang.Runtime.RuntimeServices.Coerce(heroId, typeof(string)) as string,equipHeroInfo);
				Reflect.setField(eventInfo,("State"),(true));
				Reflect.setField(eventInfo,("ClickLayer"),(4));
				sendInfo=new DynamicObject();
				Reflect.setField(sendInfo,("MugaiId"),(j));
				Reflect.setField(sendInfo,("HeroId"),(heroId));
				Msger.PostNotification(this,"on_MugaiInfoUpdate",sendInfo);
			}
			else {
				peopleList[j]=(null);
				Reflect.setField(eventInfo,("State"),(false));
				Reflect.setField(eventInfo,("ClickLayer"),(4));
			}
			Msger.PostNotification(this,"on_MugaiState",eventInfo);
		}
		string heroLevelStr=Boo.Lang.Runtime.RuntimeServices.op_Addition("等级： ",heroLevel) as string;
		// Runs after both loops, so the icon depends on the headMap left by the enemy loop.
		UI.SetObjMesh(Viewer.GatherEnemyIcon,headMap);
		UI.SetObjText(Viewer.GatherEnemyName,heroNickName);
		UI.SetObjText(Viewer.GatherEnemyName,UI.GetColorText(heroColor,heroNickName));
		UI.SetObjText(Viewer.GatherEnemyDes,heroStrengthenIntro);
		// HeroStrengthenTips is coerced to a string before it is passed to change_text.
		Viewer.GatherEnemyLevelUpDes.change_text(Boo.Lang.Runtime.RuntimeServices.Coerce(heroStrengthenTips, typeof(string)) as string);
	}
	public virtual void on_hx_Strength_hero_battle_array_show_close (DynamicObject e){
		object eventThingsName=Reflect.field(e,"EventThingsName");
		// Showing raises the click layer to 4 so this screen takes input. Hiding returns it to 3
		// and asks for this control to be destroyed.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "Show"))
			ClickLayer.NowClickLayer=4;
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "Hide")) {
			ClickLayer.NowClickLayer=3;
			NotificationCenter.DefaultCenter().PostNotification(this,"On_Destory_Control","c_strengthherobattlearray");
		}
	}
	public virtual void  system_tip_show_text(Notification e){
	}
	public virtual void  before_battle_prepare_hero_info_return(Notification e){
	}
	public virtual void  before_battle_prepare_enemy_info_return(Notification e){
	}
	/// <summary>
	/// Refresh after a change. It always reads exactly nine entries, so the array must hold at
	/// least nine. A doll is rebuilt only when the slot's hero changed. If slot 3 shows "A" and the
	/// data says "A", the doll is kept. If the data says "B", the "A" doll is destroyed and a "B"
	/// doll is built. If the entry has no EquipHeroInfo, the doll is destroyed and the slot
	/// cleared.
	/// </summary>
	public virtual void  Strength_hero_battle_array_on_refresh_page_info(object e){
		int heroLength=9;
		object dataList=e;
		int i=0;
		for(i=0;i<heroLength;i++) {
			object info=HxArray.getChildByIndex((Array)Boo.Lang.Runtime.RuntimeServices.Coerce(dataList, typeof(Array)),i);
			object equipHeroInfo=Reflect.field(info,"EquipHeroInfo");
			DynamicObject eventInfo=new DynamicObject();
			Reflect.setField(eventInfo,("MugaiId"),(i));
			if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(equipHeroInfo, null)) {
				string heroId=Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(equipHeroInfo,"HeroId"), typeof(string)) as string;
				string modelName=Reflect.field(equipHeroInfo,"ModelName") as string;
				object headMap=Reflect.field(equipHeroInfo,"HeadMap");
				object tempPos=Reflect.field(info,"TableId");
				// Empty slot: build the doll and set the head icon. The id comparison on the next
				// branch is a string value comparison.
				if (peopleList[i] == null) {
					this.CreateHeroModel(modelName,"my",i,heroId,Boo.Lang.Runtime.RuntimeServices.Coerce(equipHeroInfo, typeof(DynamicObject)) as DynamicObject);
					UI.SetObjMesh(Viewer.ButtonMoveBox[i],Boo.Lang.Runtime.RuntimeServices.Coerce(headMap, typeof(DynamicObject)) as DynamicObject);
				}
				else if (peopleList[i] != null&&peopleList[i] != heroId) {
					// The old doll is destroyed and both entries cleared before CreateHeroModel
					// writes the new id and doll into them.
					peopledollList[i].Destroy();
					peopleList[i]=(null);
					peopledollList[i]=(null);
					this.CreateHeroModel(modelName,"my",i,heroId,Boo.Lang.Runtime.RuntimeServices.Coerce(equipHeroInfo, typeof(DynamicObject)) as DynamicObject);
					UI.SetObjMesh(Viewer.ButtonMoveBox[i],Boo.Lang.Runtime.RuntimeServices.Coerce(headMap, typeof(DynamicObject)) as DynamicObject);
				}
				Reflect.setField(eventInfo,("State"),(true));
				Reflect.setField(eventInfo,("ClickLayer"),(4));
			}
			else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(equipHeroInfo,( null ))) {
				if (peopleList[i] != null) {
					peopledollList[i].Destroy();
					peopledollList[i]=(null);
				}
				peopleList[i]=(null);
				Reflect.setField(eventInfo,("State"),(false));
				Reflect.setField(eventInfo,("ClickLayer"),(4));
			}
			// on_MugaiState is posted for all nine slots, whether or not a doll was rebuilt.
			Msger.PostNotification(this,"on_MugaiState",eventInfo);
		}
	}
	/// <summary>
	/// Builds one doll. Enemy dolls are parented to EnemyHeros[_pos] and not tracked. Player dolls
	/// are stored in peopleList and peopledollList at _pos before Build. The doll is then placed,
	/// scaled, has its name and blood bar hidden, and plays "idle". The method ends by posting
	/// on_MugaiInfoUpdate with _pos and _heroId; enemy calls pass an empty id.
	/// </summary>
	void  CreateHeroModel(string _modelName,string _type,int _pos,string _heroId,DynamicObject equipHeroInfo) {
		C_PeopleDoll useDoll=new C_PeopleDoll();
		Vector3 pos=new Vector3();
		Vector3 angle=new Vector3();
		Vector3 scale=new Vector3();
		if (_type == "Enemy") {
			useDoll.Build(Msger,_modelName,Viewer.EnemyHeros[_pos].transform,gameObject.transform);
			if (_modelName != "hz-jingyubula")
				pos=enemyPos;
			else
				pos=(new Vector3(9.921193e-05f,-0.2759036f,0));
			angle=enemyRot;
			scale=enemyScale;
		}
		else {
			peopleList[_pos]=_heroId;
			peopledollList[_pos]=useDoll;
			useDoll.Build(Msger,_modelName,Viewer.MyHeros[_pos].transform,gameObject.transform);
			if (_modelName != "hz-jingyubula")
				pos=myPos;
			else
				pos=(new Vector3(9.921193e-05f,-0.2759036f,0));
			angle=myRot;
			scale=myScale;
		}
		M_PeopleDoll model=useDoll.Modeler;
		// For this model, the children "Fire_effect" and "RunesOnGround" must exist under Model3D,
		// because the results of Find are used without a null check.
		if (_modelName == "hz-BOSSheihuzi") {
			Transform model3D=model.Viewer.Model3D;
			Transform firEffect=model3D.transform.Find("Fire_effect");
			firEffect.gameObject.SetActive(false);
			Transform runeOnGround=model3D.transform.Find("RunesOnGround");
			runeOnGround.gameObject.SetActive(false);
		}
		model.SetPeopleLocationAndRoate(pos,angle);
		model.SetPeopleScale(scale);
		model.HideName();
		model.HideBloodBar();
		model.Play("idle");
		int winggId;
		// Only player dolls read ShowWing, so player entries need that field. When it is true, the
		// wing is set and the animation switches to "idle1", except for "hz-wukong", which keeps
		// "idle".
		if (_type != "Enemy") {
			if (Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(Reflect.field(equipHeroInfo, "ShowWing"))) {
				winggId=Boo.Lang.Runtime.RuntimeServices.UnboxInt32(Reflect.field(equipHeroInfo, "WingId"));
				model.SetWing(winggId);
				if (_modelName == "hz-wukong")
					model.Play("idle");
				else
					model.Play("idle1");
			}
		}
		DynamicObject eventInfo=new DynamicObject();
		Reflect.setField(eventInfo,("MugaiId"),(_pos));
		Reflect.setField(eventInfo,("HeroId"),(_heroId));
		Msger.PostNotification(this,"on_MugaiInfoUpdate",eventInfo);
	}
	/// <summary>
	/// EndPos must be in the same local space as the checkpoints. A drop counts only inside the
	/// rectangle whose x range runs from OutCheckPoints[1] to OutCheckPoints[0] and whose y range
	/// runs from OutCheckPoints[0] to OutCheckPoints[1]; drops outside it do nothing. Inside it,
	/// the slot is the nearest of the nine D2DPoints by 2D distance. Because the comparison is a
	/// strict &lt;, a tie keeps the lower index.
	/// </summary>
	public virtual void DragLogicR (Notification e){
		object data=e.data;
		Vector3 TempPos=(Vector3)Reflect.field(data,("EndPos"));
		object heroId=Reflect.field(data,"HeroId");
		float minDis=100000;
		Vector2 TmpPos=new Vector2(TempPos.x,TempPos.y);
		int minPoskey=0;
		if (TempPos.x <= Viewer.OutCheckPoints[0].transform.localPosition.x&&TempPos.x >= Viewer.OutCheckPoints[1].transform.localPosition.x&&TempPos.y <= Viewer.OutCheckPoints[1].transform.localPosition.y&&TempPos.y >= Viewer.OutCheckPoints[0].transform.localPosition.y) {
			for (int i=0;i<9;i++) {
				Vector3 chapointPos=Viewer.D2DPoints[i].transform.localPosition;
				Vector2 point=new Vector2(chapointPos.x,chapointPos.y);
				float dis2=Vector2.Distance(TmpPos,point);
				if (dis2 < minDis) {
					minDis=dis2;
					minPoskey=i;
				}
			}
			// Empty target slot: request equipping the dragged hero there. Slot held by another
			// hero: request a swap, with the occupant passed first. Same hero: nothing happens.
			if (peopleList[minPoskey] == (string)null)
				this.leftToRight(Boo.Lang.Runtime.RuntimeServices.Coerce(heroId, typeof(string)) as string, minPoskey);
			else if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(heroId, peopleList[minPoskey]))
				this.rightExchange(peopleList[minPoskey],Boo.Lang.Runtime.RuntimeServices.Coerce(heroId, typeof(string)) as string);
		}
	}
	/// <summary>
	/// Only posts a "RightToRight" request carrying both hero ids as EquipPos1 and EquipPos2. No
	/// local slot state changes here.
	/// </summary>
	void  rightExchange(string _heroId1,string _heroId2) {
		DynamicObject exchangeInfo=new DynamicObject();
		Reflect.setField(exchangeInfo,("EquipPos1"),(_heroId1));
		Reflect.setField(exchangeInfo,("EquipPos2"),(_heroId2));
		DynamicObject eventInfo=new DynamicObject();
		Reflect.setField(eventInfo,("EventType"),("click") );
		Reflect.setField(eventInfo,("EventNode"),("StrengthHero") );
		Reflect.setField(eventInfo,("EventFrom"),("UIStrengthHeroBattleArray") );
		Reflect.setField(eventInfo,("EventThingsName"),("RightToRight") );
		Reflect.setField(eventInfo,("EventParam"),(exchangeInfo));
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventInfo);
	}
	/// <summary>
	/// Posts a "LeftToRight" request with the hero id and the target slot index, then tells Msger
	/// that the hero is now equipped. peopleList is left unchanged until a refresh arrives.
	/// </summary>
	void  leftToRight(string id,int pos) {
		DynamicObject exchangeInfo=new DynamicObject();
		Reflect.setField(exchangeInfo,("HeroToEquipId"),(id));
		Reflect.setField(exchangeInfo,("EquipPos"),(pos));
		DynamicObject eventInfo=new DynamicObject();
		Reflect.setField(eventInfo,("EventType"),("click") );
		Reflect.setField(eventInfo,("EventNode"),("StrengthHero") );
		Reflect.setField(eventInfo,("EventFrom"),("UIStrengthHeroBattleArray") );
		Reflect.setField(eventInfo,("EventThingsName"),("LeftToRight") );
		Reflect.setField(eventInfo,("EventParam"),(exchangeInfo));
		NotificationCenter.DefaultCenter().PostNotification(this,"main_on_event",eventInfo);
		DynamicObject tempInfo=new DynamicObject();
		Reflect.setField(tempInfo,("HeroId"),(id));
		Reflect.setField(tempInfo,("IsEquip"),(true));
		Msger.PostNotification(this,"on_card_info_update",tempInfo);
	}
	/// <summary>
	/// Entry point for page messages, dispatched on EventThingsName; unknown names are ignored.
	/// "Init" and "Update" pass EventParam to the build and refresh methods. "StrengthFightTip"
	/// forwards the whole message.
	/// </summary>
	public virtual void Strength_hero_battle_array_on_msg_come (Notification e){
		object data=e.data;
		DynamicObject so=data as DynamicObject;
		object eventThingsName=Reflect.field(so,("EventThingsName"));
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "Init"))
			this.Strength_hero_battle_array_on_receive_page_info(Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(so,("EventParam")), typeof(DynamicObject)) as DynamicObject);
		else if ((Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "Show")||Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "Hide")))
			this.on_hx_Strength_hero_battle_array_show_close(so);
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "StrengthFightTip"))
			NotificationCenter.DefaultCenter().PostNotification(this,"on_StrengthHero_Tip_Show_Hide",so);
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "GetHeroInfo")) {
			// HeroType "Me" or "Enemy" chooses which return notification carries the original
			// EventParam. Any other value is dropped.
			DynamicObject param=Boo.Lang.Runtime.RuntimeServices.Coerce(Reflect.field(so,("EventParam")), typeof(DynamicObject)) as DynamicObject;
			string heroType=Reflect.field(param,"HeroType") as string;
			if (heroType == "Me")
				NotificationCenter.DefaultCenter().PostNotification(this,"Strength_hero_battle_array_hero_info_return",Reflect.field(so,("EventParam")));
			else if (heroType == "Enemy")
				NotificationCenter.DefaultCenter().PostNotification(this,"Strength_hero_battle_array_enemy_info_return",Reflect.field(so,("EventParam")));
		}
		else if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(eventThingsName, "Update"))
			this.Strength_hero_battle_array_on_refresh_page_info(Reflect.field(so,("EventParam")));
	}
}
