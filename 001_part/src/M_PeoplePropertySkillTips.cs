/*
 * Shows one skill's tip. Init registers for the tip data on Msger, hooks the close button and
 * raises the global click layer to 5. The init notification fills the name, the wrapped
 * description text and the picture. The close button posts on_Destroy_tips so the center destroys
 * this tip, then sets the click layer back to 1.
 */
using System;
using haxe.lang;
using UnityEngine;
using Boo.Lang.Runtime;



[System.Serializable]
public class M_PeoplePropertySkillTips : MonoBehaviour{
	
	public V_PeoplePropertySkillTips Viewer;
	
	public NotificationCenter Msger;
	
	TinyUI tinyUI;
	
	public M_PeoplePropertySkillTips() {
		
		this.tinyUI  = TinyUI.Instance();
	}
	
	public virtual void Init() {
		Msger.AddObserver(this,"on_UIPeoplePropertySkillTipsInit");
		Viewer.HashMap["CloseBtn"].Button.AddObserver(this,"on_release");
		ClickLayer.NowClickLayer = 5;
	}
	
	public virtual void on_UIPeoplePropertySkillTipsInit(Notification e) {
		var d = e.data;
		var SkillId = Reflect.@field(d,"SkillId");
		var SkillTargetDes =  Reflect.@field(d,"SkillTargetDes");
		var SkillDescripts = Reflect.@field(d,"SkillDescripts");
		var SkillTargetMap = Reflect.@field(d,"SkillTargetMap");
		
		var SkillNameObj = Viewer.SkillName;
		var SkillPicObj = Viewer.SkillPic;
		var SkillDesObj = Viewer.SkillDes;
		tinyUI.SetObjText(SkillNameObj,SkillId);
		TextWarp twp = (TextWarp)SkillDesObj.GetComponent("TextWarp");
		// Joins the target description and the skill description into one string. The empty-string
		// prefix makes the objects concatenate as strings.
		twp.or_text = string.Empty + SkillTargetDes + SkillDescripts ;
		
		// Called after or_text is set, so it formats the new text.
		twp.fomat_text();
		tinyUI.SetObjMesh(SkillPicObj,RuntimeServices.Coerce(SkillTargetMap, typeof(DynamicObject)) as DynamicObject);
	}
	
	public virtual void on_release(Notification e) {
		var d = e.data;
		
		if(RuntimeServices.EqualityOperator(d,Viewer.HashMap["CloseBtn"].GameObj)) {
		 this.Msger.PostNotification(this,"on_Destroy_tips");
			
			
		 // Set back to 1, the same value the icon container gives its unlocked head buttons.
		 ClickLayer.NowClickLayer = 1;
		}
	}
}
