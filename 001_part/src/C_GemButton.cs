/*
 * Creates a gem button controller that reuses an existing view and adds a new model GameObject
 * under parentObj. Build first wires the model to the view's V_GemInlaid component and to a
 * message center. Only then does it pass index, info, the gem list and the parent to initGem, so
 * the model is connected before it initializes. Destroy removes both the model and the view.
 */
using System;
using System.Collections;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GemButton : ControlBase{
		 private M_GemButton _model ;
		
		public virtual void Build (NotificationCenter _perDefinedMsger ,  GameObject _view,  Transform parentObj, int index,  haxe.lang.DynamicObject info,  System.Collections.ArrayList AllGem) 
		{
					this.viewer = _view;
					name = "M_GemButton";
					this.modeler = this.BuildModelChild("M_GemButton", parentObj);
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GemButton>();
					this._model.Viewer = this.viewer.GetComponent<V_GemInlaid>();
					this._model.Msger = msger;
					this._model.initGem(index, info,AllGem , parentObj);

		}
		
		
		/// <summary>
		/// Makes an empty GameObject, adds the component named _ModelName and parents the object
		/// under parentObj. The object's name stays fixed whatever _ModelName is.
		/// </summary>
		public virtual GameObject BuildModelChild (string _ModelName, Transform parentObj) 
		{
					GameObject obj = new GameObject("M_GemButton");
					obj.AddComponent(_ModelName);
					obj.transform.parent = parentObj;
					return obj;
		}
		
		public override void Destroy () 
		{
					UnityEngine.Object.Destroy(this.modeler);
					UnityEngine.Object.Destroy(this.viewer);

		}
		
} 
