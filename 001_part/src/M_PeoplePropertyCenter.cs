/*
 * Drives one partner's property panel. It reads a loosely typed record field by field, fills the
 * title and career text, builds the 3D role model, and hands sub-records to the skill, star bar,
 * left and right sub-builders. Init must run before anything else, because it caches view objects
 * and registers the notification handlers. Those handlers check RoleId, so only the panel whose
 * RoleId equals the notification's Id (or data, for selection) reacts. The skill arrays kept in
 * fields are indexed by skill number when a tip opens, and a refresh replaces them all together.
 */
using System;
using haxe.lang;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class M_PeoplePropertyCenter : UnityEngine.MonoBehaviour {

	public ViewBase Viewer;
	public NotificationCenter Msger;

	/// <summary>
	/// Set from the record's Id in _setData. Every handler compares incoming ids against it with
	/// RuntimeServices.EqualityOperator.
	/// </summary>
	public string RoleId;

	/// <summary>
	/// Gates the skill tips: at 0 both skill slots answer with a locked text, and at 1 only slot 1
	/// does.
	/// </summary>
	private int starLevel;
	private ObjGameObject blueEdgeObj;
	private ObjGameObject titleNameObj;
	private ObjGameObject careerIconObj;
	private ObjGameObject stars;
	private ObjGameObject left;
	private ObjGameObject right;
	private ObjGameObject skills;
	/// <summary>
	/// skillId, skillMap, skillDescripts, skillTargetDes and skillTargetMap are parallel arrays
	/// indexed by skill number (0 or 1) in on_UIPeoplePropertySkillTips.
	/// </summary>
	private object skillId;
	private object skillMap;
	private object skillDescripts;
	private object skillTargetDes;
	private object skillTargetMap;
	private GameObject RoleModel;
	private C_PeoplePropertySkillTips _peoplePropertySkillTips;
	/// <summary>
	/// Makes CreateRole build the model only once per component, so a later _setData keeps the
	/// first model even if ModeName differs.
	/// </summary>
	private bool isRoleCreated;
	private Transform role3D;
	private C_PeoplePropertyStarBar _C_PeoplePropertyStarBar;
	private C_PeoplePropertySkill _C_PeoplePropertySkill;
	
	public virtual void Init() {

		blueEdgeObj = Viewer.HashMap["BlueEdge"];
		titleNameObj = Viewer.HashMap["TitleName"];
		careerIconObj = Viewer.HashMap["CareerIcon"];
		stars = Viewer.HashMap["Stars"];
		left = Viewer.HashMap["Left"];
		right = Viewer.HashMap["Right"];
		skills = Viewer.HashMap["Skills"];
		Msger.AddObserver(this,"on_UIPeoplePropertyCenterInit");
		Msger.AddObserver(this,"on_UIPeoplePropertySkillTips");
		// Selection is observed on the global default center, so every panel hears it and each one
		// decides by RoleId. The other handlers listen on this panel's own Msger.
		NotificationCenter.DefaultCenter().AddObserver(this,"on_UIPeopleProperty_Select");
		Msger.AddObserver(this,"on_UIPeoplePropertyCenterReflesh");
		Msger.AddObserver(this,"on_Destroy_tips");
	}

	/// <summary>
	/// Runs as a coroutine. The matching panel shows its blue edge, plays attack1, waits for that
	/// clip's length, then crossfades to idle over 0.2 s. Every other panel plays idle and hides
	/// its edge. role3D is assigned only in CreateRole, so _setData must run before the first
	/// selection.
	/// </summary>
	public virtual System.Collections.IEnumerator on_UIPeopleProperty_Select(Notification e) {
		var _roleId = e.data;
		if(RuntimeServices.EqualityOperator(_roleId,RoleId)){
			Viewer.HashMap["BlueEdge"].GameObj.SetActive(true);
			role3D.animation.Play("attack1");
			yield return new WaitForSeconds(role3D.animation["attack1"].length);
            role3D.animation.CrossFade("idle",0.2f);
		}
		else{
			role3D.animation.Play("idle");
			Viewer.HashMap["BlueEdge"].GameObj.SetActive(false);
		}
	}	
	
	public virtual void setData(object param) {this._setData(param);}
	
	private void _setData(object param) {
		var d = param;
		RoleId = RuntimeServices.Coerce(Reflect.@field(d, "Id"), typeof(string)) as string;
		
		var NickName = Reflect.@field(d,"NickName");
		// The model name comes from the record key ModeName.
		var ModelName = Reflect.@field(d,"ModeName");
		var Career = Reflect.@field(d,"Career");
		var StarLevel = Reflect.@field(d,"StarLevel");
		var Strength = Reflect.@field(d,"Strength");
		// The record's Level value is kept as Qualification and passed on to the right panel under
		// the key Level again.
		var Qualification = Reflect.@field(d,"Level");
		var Color = Reflect.@field(d,"Color");
		var SkillMap =  Reflect.@field(d,"SkillMap");
		skillId = Reflect.@field(d,"SkillId");
		// The value is coerced to a string and then parsed, so it must be a decimal integer
		// string. Int32.Parse throws on null or non-numeric text.
		var MultiLength = Int32.Parse(RuntimeServices.Coerce(Reflect.@field(d,"MultiLength"), typeof(string)) as string);
		var HealthMulti = Reflect.@field(d,"HealthMulti");
		var Health = Reflect.@field(d,"Health");
		var AttackMulti = Reflect.@field(d,"AttackMulti");
		var Attack = Reflect.@field(d,"Attack");
		var ArmorMulti = Reflect.@field(d,"ArmorMulti");
		var Armor = Reflect.@field(d,"Armor");
		var SpeedMulti = Reflect.@field(d,"SpeedMulti");
		var Speed = Reflect.@field(d,"Speed");
		var Ignore = Reflect.@field(d,"Ignore");
		var Crit = Reflect.@field(d,"Crit");
		var Miss = Reflect.@field(d,"Miss");
		var Accuracy = Reflect.@field(d,"Accuracy");
		
		this.skillMap = SkillMap;
		starLevel = RuntimeServices.UnboxInt32(StarLevel);


		this.skillDescripts = Reflect.@field(d,"SkillDescripts");
		this.skillTargetDes = Reflect.@field(d,"SkillTargetDes");
		this.skillTargetMap = Reflect.@field(d,"SkillTargetMap");
		
		// Each sub-builder gets its own record. Keys are renamed where the receivers expect other
		// names, e.g. ArmorMulti and Armor become DefenceMulti and Defence for the left panel.
		DynamicObject starBarData = new DynamicObject();
		DynamicObject leftData = new DynamicObject();
		DynamicObject rightData = new DynamicObject();
		DynamicObject skillsData = new DynamicObject();
		
		Reflect.setField(starBarData, "Stars",StarLevel);
		
		Reflect.setField(leftData,"MultiLength",MultiLength);
		Reflect.setField(leftData,"HealthMulti",HealthMulti);
		Reflect.setField(leftData,"Health",Health);
		Reflect.setField(leftData,"AttackMulti",AttackMulti);
		Reflect.setField(leftData,"Attack",Attack);
		Reflect.setField(leftData,"DefenceMulti",ArmorMulti);
		Reflect.setField(leftData,"Defence",Armor);
		Reflect.setField(leftData,"SpeedMulti",SpeedMulti);
		Reflect.setField(leftData,"Speed",Speed);
		Reflect.setField(leftData,"Ignore",Ignore);
		Reflect.setField(leftData,"Crit",Crit);
		Reflect.setField(leftData,"Miss",Miss);
		Reflect.setField(leftData,"Accuracy",Accuracy);
		
		Reflect.setField(rightData,"Strength",Strength);
		Reflect.setField(rightData,"Level",Qualification);
		Reflect.setField(rightData,"Color",Color);
		Reflect.setField(rightData,"Career",Career);
		
		Reflect.setField(skillsData,"SkillMap",SkillMap);
		
		TinyUI tinyUI = TinyUI.Instance();
		
		tinyUI.SetObjText(Viewer.HashMap["TitleName"].GameObj,NickName);
		
		var CareerChar = tinyUI.GetCarrerChar(RuntimeServices.Coerce(Career, typeof(string)) as string);
		tinyUI.SetObjText(Viewer.HashMap["CareerIcon"].GameObj,CareerChar);

		// Uses the record's model name. It does nothing after the first call because of
		// isRoleCreated.
		CreateRole(RuntimeServices.Coerce(ModelName, typeof(string)) as string);
		
		// The skill and star-bar builders are kept in fields because refleshStar later calls
		// Refresh on their Modeler. The left and right builders are locals, so a refresh does not
		// redraw them.
		_C_PeoplePropertySkill = new C_PeoplePropertySkill();
		_C_PeoplePropertySkill.Build(Msger,Viewer.HashMap["Skills"].GameObj,skillsData,RoleId,gameObject);
		
		_C_PeoplePropertyStarBar = new C_PeoplePropertyStarBar();
		_C_PeoplePropertyStarBar.Build(Msger,Viewer.HashMap["Stars"].GameObj,starBarData,gameObject);
		
		C_PeoplePropertyLeft _C_PeoplePropertyLeft = new C_PeoplePropertyLeft();
		_C_PeoplePropertyLeft.Build(Msger,Viewer.HashMap["Left"].GameObj,leftData,gameObject);
		
		C_PeoplePropertyRight _C_PeoplePropertyRight = new C_PeoplePropertyRight();
		_C_PeoplePropertyRight.Build(Msger,Viewer.HashMap["Right"].GameObj,rightData,gameObject);
	}
	
	public virtual void on_UIPeoplePropertyCenterInit(Notification e) {
		var d = e.data;
		this._setData(d);
	}
	
	/// <summary>
	/// Builds the partner doll under the view's Role container, fixes its transform and scale,
	/// hides its blood bar, starts idle, and stores the model transform in role3D for the selection
	/// animations.
	/// </summary>
	private void CreateRole(string modelName) {
		if(isRoleCreated) return;
		
		isRoleCreated = true;
		
		C_PeopleDoll modeler = null ;
		M_PeopleDoll data = null;
		
		string RoleModelName = modelName;
		// Fixed placement for every model, except that the one model name checked below gets its
		// own position.
		Vector3 RoleModelPosition = new Vector3(2.06f,3.7f,-6);
		Vector3 RoleModelScale = new Vector3(1.5f,1.5f,1.5f);
		Vector3 RoleRoate = new Vector3(356.0569f,0,180);
		
		modeler = new C_PeopleDoll();
		var RoleContainer = Viewer.HashMap["Role"].GameObj.transform;
		
		modeler.Build(null,RoleModelName,RoleContainer,gameObject.transform);
		
		data = modeler.Modeler;
		data.Init();
		
		
		if(RoleModelName == "hz-jingyubula")
			RoleModelPosition = new Vector3(2.06f,2.675098f,-4.707845f);
		
		data.SetPeopleLocationAndRoate(RoleModelPosition,RoleRoate);
		
		data.HideBloodBar();
		data.Play("idle");
		data.Viewer.Model3D.localScale = RoleModelScale;
		
		
		role3D = data.Viewer.Model3D;
		
	}
	

	/// <summary>
	/// Opens a skill tip only if the request's Id matches RoleId and the skill is unlocked for
	/// starLevel. Example: at starLevel 1, SkillNum 1 posts the locked text and returns, while
	/// SkillNum 0 builds the tip. At starLevel 2 or above, either slot builds the tip.
	/// </summary>
	public virtual void on_UIPeoplePropertySkillTips(Notification e) {
		var d = e.data;
		
		var RoleId = Reflect.@field(d,"Id");
		if(!RuntimeServices.EqualityOperator(RoleId,this.RoleId)) return ;
		
		var SkillNum = RuntimeServices.UnboxInt32(Reflect.@field(d,"SkillNum"));
		
		
		// SkillId is looked up before the lock check, so SkillNum must be a valid index even when
		// the tip stays closed.
		var SkillId = HxArray.getChildByIndex(RuntimeServices.Coerce(this.skillId, typeof(Array)) as Array,SkillNum);
		
		// At starLevel 0, slot 0 and slot 1 each post their own system_tip_show_text string. Any
		// other number posts nothing. Every case returns without building a tip.
		if(starLevel == 0) {
			if(SkillNum == 0)
				NotificationCenter.DefaultCenter().PostNotification(this,"system_tip_show_text","<s:0.042><c:ffff00>将伙伴霸气提升到一阶即可开启");
			else if(SkillNum == 1)
			 	NotificationCenter.DefaultCenter().PostNotification(this,"system_tip_show_text","<s:0.042><c:ffff00>将伙伴霸气提升到二阶即可开启");
			
			return ;
		} else if(starLevel == 1) {
		  	if(starLevel == 1 && SkillNum == 1) {
				NotificationCenter.DefaultCenter().PostNotification(this,"system_tip_show_text","<s:0.042><c:ffff00>将伙伴霸气提升到二阶即可开启");
				
				return ;
		  	}
		}
		// A new tips object is built under TipsPos on each request. The field keeps only the
		// latest one, and that is the one on_Destroy_tips destroys.
		var parent = Viewer.HashMap["TipsPos"].GameObj;
		this._peoplePropertySkillTips = new C_PeoplePropertySkillTips();
		this._peoplePropertySkillTips.Build(Msger,parent);
		
		var SkillMap = HxArray.getChildByIndex(RuntimeServices.Coerce(this.skillMap, typeof(Array)) as Array,SkillNum);
		var SkillDescripts = HxArray.getChildByIndex(RuntimeServices.Coerce(this.skillDescripts, typeof(Array)) as Array,SkillNum);
		var SkillTargetDes = HxArray.getChildByIndex(RuntimeServices.Coerce(this.skillTargetDes, typeof(Array)) as Array,SkillNum);
		var SkillTargetMap = HxArray.getChildByIndex(RuntimeServices.Coerce(this.skillTargetMap, typeof(Array)) as Array,SkillNum);
		
		var data = new DynamicObject();
		
		Reflect.setField(data,"SkillId",SkillId);
		Reflect.setField(data,"SkillMap",SkillMap);
		Reflect.setField(data,"SkillTargetDes",SkillTargetDes);
		Reflect.setField(data,"SkillDescripts",SkillDescripts);
		Reflect.setField(data,"SkillTargetMap",SkillTargetMap);
		
		 // Delivers the selected skill's entries on this panel's Msger, where the tips'
		 // on_UIPeoplePropertySkillTipsInit reads them by these same keys.
		 this.Msger.PostNotification(this,"on_UIPeoplePropertySkillTipsInit",data);

	}

	/// <summary>
	/// Posted by the tips' close button. It destroys the tips most recently built here, if any were
	/// built.
	/// </summary>
	public virtual void on_Destroy_tips(Notification e) {
		if(!RuntimeServices.EqualityOperator(this._peoplePropertySkillTips,null)) {
			this._peoplePropertySkillTips.Destroy();
		}
	}
	
	public virtual void on_UIPeoplePropertyCenterReflesh(Notification e) {
		var d = e.data;
		var RoleId = Reflect.@field(d,"Id");
		if(RuntimeServices.EqualityOperator(RoleId,this.RoleId)) {
			refleshStar(d);
			
		}
		
	}
	
	/// <summary>
	/// Replaces starLevel and all five skill arrays from the new record, then redraws stars and
	/// skill icons. The two builders are created in _setData, so that must have run first.
	/// </summary>
	public virtual void refleshStar(object data) {
		var StarLevel = RuntimeServices.UnboxInt32(Reflect.@field(data,"StarLevel"));
		starLevel = RuntimeServices.UnboxInt32(Reflect.@field(data,"StarLevel"));
		skillDescripts = Reflect.@field(data,"SkillDescripts");
		skillTargetDes = Reflect.@field(data,"SkillTargetDes");
		skillTargetMap = Reflect.@field(data,"SkillTargetMap");
		skillId = Reflect.@field(data,"SkillId");
		var SkillMap = Reflect.@field(data,"SkillMap");
		skillMap = SkillMap;
		this._C_PeoplePropertyStarBar.Modeler.Refresh(StarLevel);
		this._C_PeoplePropertySkill.Modeler.Refresh(SkillMap);
		
	}
}
