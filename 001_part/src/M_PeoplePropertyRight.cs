/*
 * Writes the right panel's level, colored quality text, career and strength from the record the
 * center builds, all in one Init call.
 */
using System;
using haxe.lang;
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class M_PeoplePropertyRight : MonoBehaviour{
	
	public ViewBase Viewer;
	public NotificationCenter Msger;
	
	private GameObject levelObj;
	private GameObject qualificationObj;
	private GameObject careerObj;
	private GameObject strengthObj;

	
	public virtual void Init(object data) {
		this.levelObj = Viewer.HashMap["Level"].GameObj;
		this.qualificationObj = Viewer.HashMap["Qualification"].GameObj;
		this.careerObj = Viewer.HashMap["Career"].GameObj;
		this.strengthObj = Viewer.HashMap["Strength"].GameObj;
		var d = data;
		
		TinyUI tinyUI = TinyUI.Instance();
		
		var Level = Reflect.@field(d,"Level");
		// Color must be a string key. It feeds both the color-name lookup and the colored text
		// built from that name.
		var Color = RuntimeServices.Coerce(Reflect.@field(d,"Color"), typeof(string)) as string;
		var Career = Reflect.@field(d,"Career");
		var Strength = Reflect.@field(d,"Strength");
		
		var ColorZhName = tinyUI.GetColorZhName(RuntimeServices.Coerce(Color, typeof(string)) as string);
		var ColorText = tinyUI.GetColorText(RuntimeServices.Coerce(Color, typeof(string)) as string,ColorZhName);

		// Level here holds the record's Level value, which the center passes on under this same
		// key.
		tinyUI.SetObjText(levelObj,Level);
		tinyUI.SetObjText(qualificationObj,ColorText);
		tinyUI.SetObjText(careerObj,Career);
		tinyUI.SetObjText(strengthObj,Strength);
		
	}
	
}
