/*
 * Builds a controller that pairs a view, instantiated under a parent the caller supplies, with a
 * model made by the base class. It then wires the model to the view and to a message center. Build
 * must run before Set_Item_Info, because Set_Item_Info forwards a position and item data through
 * _model, which only Build assigns.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GatherSkillItem : ControlBase{
		private M_GatherSkillItem _model ;
		
		public virtual void Build (NotificationCenter _perDefinedMsger , UnityEngine.Transform _parent) 
		{
					name = "M_GatherSkillItem";
					this.viewer = this.BuildViewChild("V_GatherSkillItem", _parent);
					this.modeler = base.BuildModel("M_GatherSkillItem");
					NotificationCenter center = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GatherSkillItem>();
					this._model.Viewer = this.viewer.GetComponent<V_GatherHero>();
					this._model.Msger = center;

		}
		
		
		/// <summary>
		/// Loads the named view through SceneConfig, clones it, and reparents the clone under
		/// _parent, so the item sits inside the caller's hierarchy.
		/// </summary>
		private GameObject BuildViewChild (string _ViewName, Transform _parent) 
		{
					SceneConfig cfg = SceneConfig.instance();
					GameObject obj = (GameObject)UnityEngine.Object.Instantiate(cfg.LoadView(_ViewName));

					obj.transform.parent = _parent;
					return obj;

		}
		
		
		public virtual void Set_Item_Info (Vector3 _pos , object ItemInfo) 
		{
					this._model.Deal_Info(_pos, ItemInfo);

		}
		
} 
