/*
 * Builds the boat manager screen from its own view and a model object under parentObj named by
 * objString. It wires the model to the view's V_MainBoat component and a messenger. Teardown runs
 * the model's M_Destroy before the base class.
 */
using UnityEngine;
using Boo.Lang.Runtime;

[System.Serializable]
public class C_MainBoat_Manager : ControlBase {

	private M_MainBoat_Manager _model;
	
	public virtual void Build (
		NotificationCenter _perDefinedMsger,
		Transform parentObj,
		string objString
		) {
		this.name = "M_MainBoat_Manager";
		this.viewer = this.BuildView("V_MainBoat_Manager", RuntimeServices.UnboxInt32(6));
		this.modeler = this.BuildModelChild("M_MainBoat_Manager",  objString, parentObj);
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_MainBoat_Manager>();
		this._model.Viewer = this.viewer.GetComponent<V_MainBoat>();
		this._model.Msger = msger;
	}
	
	public virtual GameObject BuildModelChild ( 
		string _ModelName,
		string _controlname,
		Transform parentObj
		) {
		// The object name comes from objString and the component type from _ModelName.
		GameObject gameObj = new GameObject ( _controlname); //创建一个Model
		gameObj.AddComponent (_ModelName); //绑定脚本
		gameObj.transform.parent = parentObj;
		return gameObj;
	}

	public override void Destroy () {
		this._model.M_Destroy();
		base.Destroy();
	}
}
