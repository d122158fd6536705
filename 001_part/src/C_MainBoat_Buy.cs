/*
 * Builds its own buy view, then a model object under parentObj named by objString. It wires the
 * model to the view's V_MainBoat component and a messenger.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_MainBoat_Buy : ControlBase {

	private M_MainBoat_Buy _model;
	
	public virtual void Build (
		NotificationCenter _perDefinedMsger,
		Transform parentObj,
		string objString
		) {
		this.name = "M_MainBoat_Industry_Buy";
		this.viewer = this.BuildView("V_MainBoat_Industry_Buy", RuntimeServices.UnboxInt32(6));

		// objString only names the model GameObject; the component added is always M_MainBoat_Buy.
		this.modeler = this.BuildModelChild("M_MainBoat_Buy",  objString, parentObj);
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_MainBoat_Buy>();
		this._model.Viewer = this.viewer.GetComponent<V_MainBoat>();
		this._model.Msger = msger;
	}
	
	public virtual GameObject BuildModelChild ( 
		string _ModelName,
		string _controlname,
		Transform parentObj
		) {
		// The object name comes from _controlname and the component type from _ModelName.
		GameObject gameObj = new GameObject ( _controlname); //创建一个Model
		gameObj.AddComponent (_ModelName); //绑定脚本
		gameObj.transform.parent = parentObj;
		return gameObj;
	}
}
