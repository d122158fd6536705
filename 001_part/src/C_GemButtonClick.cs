/*
 * Wraps a view passed in by the caller in a controller whose model lives on a new GameObject
 * parented to parentObj. Build links the model to the view's V_GemButtonClick component and to a
 * message center before initSet receives index, the isBag flag, the parent and info. This order
 * means the model is fully wired when it initializes. Destroy removes both the model and the
 * supplied view.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GemButtonClick : ControlBase{
	     private M_GemButtonClick _model ;
		
			 public virtual void  Build (NotificationCenter _perDefinedMsger ,  GameObject _view,  Transform parentObj ,  int index,  bool isBag,  haxe.lang.DynamicObject info) 
			 {
						this.viewer = _view;
						name = "M_GemButtonClick";
						this.modeler = this.BuildModelChild("M_GemButtonClick", parentObj);
						NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
						
						this._model = this.modeler.GetComponent<M_GemButtonClick>();
						this._model.Viewer = this.viewer.GetComponent<V_GemButtonClick>();
						this._model.Msger = msger;
						this._model.initSet(index, isBag, parentObj, info);

			
			 }
		
		
		public virtual GameObject BuildModelChild (string _ModelName , Transform parentObj) 
		{
					GameObject obj = new GameObject("M_GemButtonClick");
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
