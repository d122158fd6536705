/*
 * Builds one online reward entry on a shared V_OnlineReward view. The model goes on a new child of
 * parentObj and receives the messenger, the entry data e and its position num. Set_Item_Data runs
 * only after all of these are set.
 */
using UnityEngine;
using Boo.Lang.Runtime;
using haxe.lang;

[System.Serializable]
public class C_OnlineRewardItem : ControlBase {
	private M_OnlineRewardItem _model;
	public virtual void Build(NotificationCenter _perDefinedMsger,GameObject _view , Transform parentObj , DynamicObject e,int num) {
		this.viewer = _view;  //父类的参数
		this.modeler = this.BuildModelChild("M_OnlineRewardItem" , parentObj);
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this._model = this.modeler.GetComponent<M_OnlineRewardItem>(); //获得脚本类
		this._model.Viewer = this.viewer.GetComponent<V_OnlineReward>(); //获得视图
		this._model.Msger = msger;
		this._model.ParamData = e;
		this._model.index = num;
		this._model.Set_Item_Data();
		
	}
	public virtual GameObject BuildModelChild ( 
		  string _ModelName, 
		  Transform parentObj
	 ) {
	 	
		// The object name is fixed here, while the component type comes from _ModelName.
		GameObject gameObj = new GameObject ( "M_OnlineRewardItem"); //创建一个Model
		gameObj.AddComponent (_ModelName); //绑定脚本
		gameObj.transform.parent = parentObj;
		return gameObj;
	}
}
