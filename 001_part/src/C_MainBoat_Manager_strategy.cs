/*
 * Attaches a strategy model, named by objString and parented under parentObj, to a boat view the
 * caller already owns. BuildSetData then delivers its send data. There is no Destroy override, so
 * teardown is ControlBase's.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_MainBoat_Manager_strategy : ControlBase {
	
	private M_MainBoat_Manager_strategy _model;
	
	public virtual void Build (
		NotificationCenter _perDefinedMsger,
		GameObject _view,
		Transform parentObj,
		string objString
		) {
		this.name = "M_MainBoat_Manager_strategy";
		this.viewer = _view;
		this.modeler = this.BuildModelChild("M_MainBoat_Manager_strategy",  objString, parentObj);
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_MainBoat_Manager_strategy>();
		this._model.Viewer = this.viewer.GetComponent<V_MainBoat>();
		this._model.Msger = msger;
	}
	
	public virtual GameObject BuildModelChild ( 
		string _ModelName,
		string _controlname,
		Transform parentObj
		) {
		GameObject gameObj = new GameObject ( _controlname); //创建一个Model
		gameObj.AddComponent (_ModelName); //绑定脚本
		gameObj.transform.parent = parentObj;
		return gameObj;
	}
	
	/// <summary>
	/// Forwards the data object with a location id and an index to the model. It is valid only
	/// after Build has assigned _model.
	/// </summary>
	public virtual void BuildSetData( DynamicObject obj, int _locationId, int _index ) {
		this._model.set_send_data(obj, _locationId, _index);
	}
}
