/*
 * Shows two skill icons and turns clicks on them into tip requests. Init caches both slots,
 * registers the click handler and draws icons from SkillMap. on_release posts
 * on_UIPeoplePropertySkillTips with RoleId and the slot number, and the center answers only if the
 * Id is its own. Refresh redraws the icons from a new skill array.
 */
using System;
using haxe.lang;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class M_PeoplePropertySkill : UnityEngine.MonoBehaviour {
	
	public ViewBase Viewer;
	public NotificationCenter Msger;
	/// <summary>
	/// Copied into every tip request as Id. The center ignores requests whose Id differs from its
	/// own RoleId.
	/// </summary>
	public string RoleId ;
	 private UnityEngine.GameObject[] skills;
	 private TinyUI tinyUI;
	
	public M_PeoplePropertySkill() {
		// Exactly two slots, so a SkillMap with more than two entries would index past this array
		// in Init or Refresh.
		skills = new UnityEngine.GameObject[2];

		this.tinyUI = TinyUI.Instance();
	}

 	public virtual void Init(object data) {
		this.skills[0] = Viewer.HashMap["Skill0"].GameObj;
		this.skills[1] = Viewer.HashMap["Skill1"].GameObj;
		
		var d = data;
		var SkillMap = Reflect.@field(d,"SkillMap");
		var Len = HxArray.getLength(RuntimeServices.Coerce(SkillMap, typeof(Array)) as Array);

		
		Viewer.HashMap["Skill0"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["Skill1"].Button.AddObserver(this,"on_release");
		Viewer.HashMap["Skill1"].Button.AddObserver(this,"on_release");
		
		// Entry i of SkillMap is coerced to a DynamicObject and drawn on slot i.
		for(int i = 0; i < Len; i ++) {
			var TSkillMap = RuntimeServices.Coerce(SkillMap, typeof(Array)) as Array;
			var Item = HxArray.getChildByIndex(TSkillMap,i);
			this.tinyUI.SetObjMesh(this.skills[i],RuntimeServices.Coerce(Item, typeof(DynamicObject)) as DynamicObject);

		}
		
	}
	
	public virtual void on_release(Notification e) {
		
		
		var d = e.data;
		var send = new DynamicObject();
		Reflect.setField(send,"Id",RoleId);
		// Slot 0 sends SkillNum 0 and slot 1 sends SkillNum 1. If the data matches neither, the
		// request is posted without a SkillNum.
		if(RuntimeServices.EqualityOperator(d,this.skills[0])) {
			Reflect.setField(send,"SkillNum",0);
		} else if(RuntimeServices.EqualityOperator(d,this.skills[1])) {
			Reflect.setField(send,"SkillNum",1);
		} 
		this.Msger.PostNotification(this,"on_UIPeoplePropertySkillTips",send);
		
	}
	
	/// <summary>
	/// Takes the skill array itself rather than a record, because the center passes only SkillMap.
	/// </summary>
	public virtual void Refresh(object data) {
		
		var d = data;
		
		var Len = HxArray.getLength(RuntimeServices.Coerce(d, typeof(Array)) as Array);
		for(int i = 0; i < Len; i ++) {
			var TSkillMap = RuntimeServices.Coerce(d, typeof(Array)) as Array;
			var Item = HxArray.getChildByIndex(TSkillMap,i);
			this.tinyUI.SetObjMesh(this.skills[i],RuntimeServices.Coerce(Item, typeof(DynamicObject)) as DynamicObject);
		}
		
	}
}
