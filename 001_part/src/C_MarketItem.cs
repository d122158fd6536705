/*
 * Builds one market item: a view cloned from SceneConfig's prefab under _parent, plus a model from
 * BuildModel. The model is wired to the clone's V_MarketItem component and a messenger.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_MarketItem : ControlBase {
	
	private M_MarketItem _model;
	
	public virtual void Build (
		NotificationCenter _perDefinedMsger,
		Transform _parent
		) {
		C_MarketItem _me = this;
		this.name = "M_MarketItem";
		this.viewer = _me.BuildViewChild("V_MarketItem", _parent);
		this.modeler = this.BuildModel("M_MarketItem");
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_MarketItem>();
		this._model.Viewer = this.viewer.GetComponent<V_MarketItem>();
		this._model.Msger = msger;
	}
	
	private GameObject BuildViewChild ( string _ViewName, Transform _parent ) {
		SceneConfig scene = SceneConfig.instance();
		// Only the clone is parented under _parent and returned as the view.
		GameObject gameObj = (GameObject) Object.Instantiate (scene.LoadView (_ViewName)); //从SceneConfig当中创建一个View
		gameObj.transform.parent = _parent;
		return gameObj;
	}
	
	public virtual void Set_infoData ( GameObject drag_back_obj, object heroInfo ) {
		// Hands the drag-back object and hero data to the model's create_item; _model must already
		// exist from Build.
		this._model.create_item(drag_back_obj, heroInfo);
	}
	
	public virtual void Set_Pos ( Vector3 pos ) {
		// Sets the world position of this item's view, whatever its parent's transform.
		this.viewer.transform.position = pos;
	}
}
