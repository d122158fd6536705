/*
 * Attaches an industry model, named by objString, to a boat view supplied by the caller.
 * BuildSetData later feeds it a Slip and its data. Destroy removes the model and view objects and
 * then calls the model's M_Destroy.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_MainBoat_Industry :ControlBase {
	
	private M_MainBoat_Industry _model;
	
	public virtual void Build (
		NotificationCenter _perDefinedMsger,
		GameObject _view,
		Transform parentObj,
		string objString
		) {
		this.name = "M_MainBoat_Industry";
		this.viewer = _view;
		this.modeler = this.BuildModelChild("M_MainBoat_Industry",  objString, parentObj);
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_MainBoat_Industry>();
		this._model.Viewer = this.viewer.GetComponent<V_MainBoat>();
		this._model.Msger = msger;
	}
	
	public virtual GameObject BuildModelChild (
		string _ModelName,
		string _controlname,
		Transform parentObj
		) {
		GameObject gameObj = new GameObject (_controlname); //创建一个Model
		gameObj.AddComponent (_ModelName); //绑定脚本
		gameObj.transform.parent = parentObj;
		return gameObj;
	}
	
	/// <summary>
	/// This is only a pass-through to the model, so Build must have run first or _model is null.
	/// </summary>
	public virtual void BuildSetData( Slip _slip_t ,DynamicObject obj ) {
		this._model.setDynamicOjbect(_slip_t,obj);
	}
	
	
	public override void Destroy () {
		// Unity defers Object.Destroy to the end of the frame, so M_Destroy still reaches a live
		// model.
		Object.Destroy(this.modeler);
		Object.Destroy(this.viewer);
		this._model.M_Destroy();
	}
}
