/*
 * Builds one group buy list item. The view prefab is instantiated and parented under _parent,
 * while the model comes from the base class. Build must run before Set_infoData, which passes the
 * index, the drag-back object and the hero data to create_item. Destroy calls the model's
 * M_Destroy before the base teardown.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GroupBuy_Item : ControlBase{
		 private M_GroupBuy_Item _model ;
		
		 public virtual void Build (NotificationCenter _perDefinedMsger ,  UnityEngine.Transform _parent) 
		 {
					name = "M_GroupBuy_Item";
					this.viewer = this.BuildViewChild("V_GroupBuy_Item", _parent);
					this.modeler = base.BuildModel("M_GroupBuy_Item");
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GroupBuy_Item>();
					this._model.Viewer = this.viewer.GetComponent<V_GroupBuy_Item>();
					this._model.Msger = msger;

		 }
		
		
				/// <summary>
				/// Loads the named view through SceneConfig, clones it, and reparents the clone so
				/// the item appears inside the caller's list.
				/// </summary>
				private GameObject BuildViewChild (string _ViewName, Transform _parent) 
				{
							SceneConfig cfg = SceneConfig.instance();
							GameObject obj = (GameObject)UnityEngine.Object.Instantiate(cfg.LoadView(_ViewName));

							obj.transform.parent = _parent;
							return obj;

				}
		
		
				public virtual void Set_infoData (int i, GameObject drag_back_obj, object heroInfo) 
				{
							this._model.create_item(i, drag_back_obj, heroInfo);

				}
		
				public override void Destroy () 
				{
							this._model.M_Destroy();
							base.Destroy();
				}
} 
