/*
 * Builds a character doll from an animation name. The view is a clone of the prefab Goals returns
 * for that name, placed under _parent. The M_PeopleDoll model is named "M_" plus that name. The
 * three-argument Build takes the model parent from SceneConfig's "Model" layout entry and calls
 * the four-argument one.
 */
using UnityEngine;  
using Boo.Lang.Runtime;

[System.Serializable]
public class C_PeopleDoll : ControlBase {
	public M_PeopleDoll Modeler;
	
	public virtual void Build(
		NotificationCenter _perDefinedMsger,
		string _AniName,
		Transform _parent
		) { //创建MVC各自组件及其关联关系
		SceneConfig scene = SceneConfig.instance();
		this.Build(_perDefinedMsger, _AniName, _parent, scene.Layout["Model"]);
	}
	
	public virtual void Build(
		NotificationCenter _perDefinedMsger,
		string _AniName,
		Transform _parent,
		Transform _m_parent
		) {
				
		// For example, _AniName "Hero" gives "M_Hero". The name must be set before BuildModel,
		// which names the GameObject after this.name.
		this.name = RuntimeServices.op_Addition("M_",_AniName);
		this.viewer = this.BuildView(_AniName, _parent);
		this.modeler = this.BuildModel("M_PeopleDoll", _m_parent);
		NotificationCenter msger = this.BuildMsger(_perDefinedMsger);
		this.Modeler = this.modeler.GetComponent<M_PeopleDoll>();
		this.Modeler.Viewer = this.viewer.GetComponent<V_PeopleDoll>();
		this.Modeler.Msger = msger;
	}
	
	public virtual GameObject BuildView( string _AniName, Transform _parent ) {
		// The prefab is cloned as a Transform, so the clone's Transform is parented and its
		// gameObject returned.
		Transform view_T = (Transform)  Object.Instantiate(
			Goals.get_prefab_by_aniname(_AniName)
			);
		view_T.parent = _parent;
		return view_T.gameObject;
	}
	
	public virtual GameObject BuildModel(string _ModelName, Transform _parent) {
		GameObject gameObj = new GameObject (this.name); //创建一个Model
		gameObj.AddComponent(_ModelName); //绑定脚本
		gameObj.transform.parent = _parent;
		return gameObj;
	}
}
