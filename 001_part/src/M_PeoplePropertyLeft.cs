/*
 * Fills the left stat panel from the record the property center builds. It writes text for four
 * multipliers, four base stats and four secondary stats, sizes the four multiplier bars against
 * MultiLength, and then places each multiplier number relative to its bar. All of this happens in
 * one Init call, which needs the view map filled first.
 */
using System;
using haxe.lang;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class M_PeoplePropertyLeft : UnityEngine.MonoBehaviour {
	
	public ViewBase Viewer;
	public NotificationCenter Msger;
	
	private GameObject healthMultiNumObj;
	private GameObject healthMultiLineObj;
	private GameObject attackMultiNumObj;
	private GameObject attackMultiLineObj;
	private GameObject defenceMultiNumObj;
	private GameObject defenceMultiLineObj;
	private GameObject speedMultiNumObj;
	private GameObject speedMultiLineObj;
	private GameObject healthNumObj;
	private GameObject attackNumObj;
	private GameObject defenceNumObj;
	private GameObject speedNumObj;
	private GameObject accuracyNumObj;
	private GameObject missNumObj;
	private GameObject critNumObj;
	private GameObject ignoreNumObj;

	
	/// <summary>
	/// Expects the keys the center writes, so defence values arrive as DefenceMulti and Defence,
	/// not as the record's Armor keys.
	/// </summary>
	public virtual void Init(object data) {
		this.healthMultiNumObj = Viewer.HashMap["HealthMultiNum"].GameObj;
		this.healthMultiLineObj = Viewer.HashMap["HealthMultiLine"].GameObj;
		
		this.attackMultiNumObj = Viewer.HashMap["AttackMultiNum"].GameObj;
		this.attackMultiLineObj = Viewer.HashMap["AttackMultiLine"].GameObj;

		this.defenceMultiNumObj = Viewer.HashMap["DefenceMultiNum"].GameObj;
		this.defenceMultiLineObj = Viewer.HashMap["DefenceMultiLine"].GameObj;

		this.speedMultiNumObj = Viewer.HashMap["SpeedMultiNum"].GameObj;
		this.speedMultiLineObj = Viewer.HashMap["SpeedMultiLine"].GameObj;

		this.healthNumObj = Viewer.HashMap["HealthNum"].GameObj;
		this.attackNumObj = Viewer.HashMap["AttackNum"].GameObj;

		this.defenceNumObj = Viewer.HashMap["DefenceNum"].GameObj;
		this.speedNumObj = Viewer.HashMap["SpeedNum"].GameObj;

		this.accuracyNumObj = Viewer.HashMap["AccuracyNum"].GameObj;
		this.missNumObj = Viewer.HashMap["MissNum"].GameObj;

		this.critNumObj = Viewer.HashMap["CritNum"].GameObj;
		this.ignoreNumObj = Viewer.HashMap["IgnoreNum"].GameObj;

		
		TinyUI tinyUI = TinyUI.Instance();
		
		var d = data;
		
		
		var MultiLength  = Reflect.@field(d,"MultiLength");
		var HealthMulti = Reflect.@field(d,"HealthMulti");
		var AttackMulti = Reflect.@field(d,"AttackMulti");
		var DefenceMulti = Reflect.@field(d,"DefenceMulti");
		var SpeedMulti = Reflect.@field(d,"SpeedMulti");
		var Health = Reflect.@field(d,"Health");
		var Attack = Reflect.@field(d,"Attack");
		var Defence = Reflect.@field(d,"Defence");
		var Speed = Reflect.@field(d,"Speed");
		var Accuracy = Reflect.@field(d,"Accuracy");
		var Miss = Reflect.@field(d,"Miss");
		var Crit  = Reflect.@field(d,"Crit");
		var Ignore = Reflect.@field(d,"Ignore");
		
		// Full bar width passed to every SetProgress call.
		var BarWidth = 1.13693f;
		
		
		tinyUI.SetObjText(healthMultiNumObj,HealthMulti);
		tinyUI.SetObjText(attackMultiNumObj,AttackMulti);
		tinyUI.SetObjText(defenceMultiNumObj,DefenceMulti);
		tinyUI.SetObjText(speedMultiNumObj,SpeedMulti);
		
		tinyUI.SetObjText(healthNumObj,Health);
		tinyUI.SetObjText(attackNumObj,Attack);
		tinyUI.SetObjText(defenceNumObj,Defence);
		tinyUI.SetObjText(speedNumObj,Speed);
		tinyUI.SetObjText(accuracyNumObj,Accuracy);
		tinyUI.SetObjText(missNumObj,Miss);
		tinyUI.SetObjText(critNumObj,Crit);
		tinyUI.SetObjText(ignoreNumObj,Ignore);
		
		// Each call gets the bar object, MultiLength, the bar's own multiplier and BarWidth. All
		// four values must unbox as Int32. The center stores MultiLength as a parsed int.
		tinyUI.SetProgress(healthMultiLineObj,RuntimeServices.UnboxInt32(MultiLength),RuntimeServices.UnboxInt32(HealthMulti),BarWidth);
		tinyUI.SetProgress(attackMultiLineObj,RuntimeServices.UnboxInt32(MultiLength),RuntimeServices.UnboxInt32(AttackMulti),BarWidth);
		tinyUI.SetProgress(defenceMultiLineObj,RuntimeServices.UnboxInt32(MultiLength),RuntimeServices.UnboxInt32(DefenceMulti),BarWidth);
		tinyUI.SetProgress(speedMultiLineObj,RuntimeServices.UnboxInt32(MultiLength),RuntimeServices.UnboxInt32(SpeedMulti),BarWidth);
		// Runs after all four bars are sized, and pairs each bar with its own number object.
		tinyUI.SetProgressBarNumPosX(healthMultiLineObj,healthMultiNumObj);
		tinyUI.SetProgressBarNumPosX(attackMultiLineObj, attackMultiNumObj);
		tinyUI.SetProgressBarNumPosX(defenceMultiLineObj, defenceMultiNumObj);
		tinyUI.SetProgressBarNumPosX(speedMultiLineObj, speedMultiNumObj);
		
	}
	
	
	
}
