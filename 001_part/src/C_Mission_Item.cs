/*
 * Builds one mission list entry. It clones a caller-supplied template under _ViewParent, creates
 * the model under _ModelParent, and wires the model to the clone's V_Mission_Item component and a
 * messenger.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_Mission_Item : ControlBase {

	public virtual void Build( NotificationCenter _perDefinedMsger, GameObject _gameObj,
		Transform _ViewParent, Transform _ModelParent ) {
		this.name = "M_Mission_Item";
		this.viewer = this.BuildView("V_Mission_Item", _gameObj, _ViewParent);
		// The name must already be set, because BuildModel names the new GameObject after
		// this.name.
		this.modeler = this.BuildModel("M_Mission_Item", _ModelParent);
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		M_Mission_Item _model = this.modeler.GetComponent<M_Mission_Item>();
		_model.Viewer = this.viewer.GetComponent<V_Mission_Item>();
		_model.Msger = msger;
	}
	
	public virtual GameObject BuildModel(string _ModelName, Transform _ModelParent) {
		GameObject gameObj = (GameObject) new GameObject (this.name); //创建一个Model
		gameObj.AddComponent (_ModelName); //绑定脚本
		gameObj.transform.parent = _ModelParent;
		return gameObj;
	}
	
	public virtual GameObject BuildView (string _ViewName, GameObject _gameObj, Transform _parentObj) {
		// The template _gameObj itself is left in place; only its clone is parented and used as
		// the view.
		GameObject gameObj = (GameObject) Object.Instantiate(_gameObj);
		gameObj.transform.parent = _parentObj;
		return gameObj;
	}
}
