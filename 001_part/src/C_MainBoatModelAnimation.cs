/*
 * Attaches the boat animation model to a view supplied by the caller. The model lives on a new
 * child of _parentObj and is given the view's V_MainBoatModelAnimation component and a messenger.
 */
using UnityEngine;

[System.Serializable]
public class C_MainBoatModelAnimation : ControlBase {

	private M_MainBoatModelAnimation _model = null;

	public virtual void Build (
		NotificationCenter _perDefinedMsger,
		GameObject _view,
		Transform _parentObj
	) {
		this.name = "M_MainBoatModelAnimation";
		this.viewer = _view;
		this.modeler = this.BuildModelChild("M_MainBoatModelAnimation","MainBoatModelAnimation",  _parentObj);
		NotificationCenter msger = BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_MainBoatModelAnimation>();
		this._model.Viewer = this.viewer.GetComponent<V_MainBoatModelAnimation>();
		this._model.Msger = msger;
	}
	
	public virtual GameObject BuildModelChild ( 
		string _ModelName,
		string _controlname,
		Transform parentObj
		) {
		// The object takes _controlname ("MainBoatModelAnimation" from Build), while the component
		// type comes from _ModelName.
		GameObject gameObj = new GameObject (_controlname); //创建一个Model
		gameObj.AddComponent (_ModelName); //绑定脚本
		gameObj.transform.parent = parentObj;
		return gameObj;
	}
}
