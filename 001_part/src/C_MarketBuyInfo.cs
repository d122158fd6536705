/*
 * Builds a market buy-info panel. Its view is a prefab instance from SceneConfig placed under
 * _parent, while the model comes from the standard BuildModel. Set_infoData passes data to the
 * model and Set_Pos moves the view, so both need Build first.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_MarketBuyInfo : ControlBase {
	
	private M_MarketBuyInfo _model;
	
	public virtual void Build (
		NotificationCenter _perDefinedMsger,
		Transform _parent
		) {
		C_MarketBuyInfo _me = this;
		this.name = "M_MarketBuyInfo";
		this.viewer = _me.BuildViewChild("V_MarketBuyInfo", _parent);
		this.modeler = this.BuildModel("M_MarketBuyInfo");
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_MarketBuyInfo>();
		this._model.Viewer = this.viewer.GetComponent<V_MarketBuyInfo>();
		this._model.Msger = msger;
	}
	
	private GameObject BuildViewChild ( 
		string _ViewName,
		Transform _parent
		) {
		SceneConfig scene = SceneConfig.instance();
		// LoadView supplies the prefab by name; Instantiate clones it, and the clone is what gets
		// parented.
		GameObject gameObj = (GameObject) Object.Instantiate (scene.LoadView (_ViewName)); //从SceneConfig当中创建一个View
		gameObj.transform.parent = _parent;
		return gameObj;
	}
	
	public virtual void Set_infoData ( object Info ) {
		this._model.SetInfo(Info);
	}
	
	public virtual void Set_Pos ( Vector3 pos ) {
		// This sets the world position, so the result does not depend on _parent's offset.
		this.viewer.transform.position = pos;
	}
}
