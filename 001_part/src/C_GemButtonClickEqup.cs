/*
 * Wraps a view passed in by the caller in a controller whose model is created on a new GameObject
 * under parentObj. Build connects the model to the view's V_GemButtonClickEqup component and to a
 * message center. It then calls initSet with index, isBag and the parent, so no item data is
 * passed here. Destroy deletes both the model and the view it was given.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GemButtonClickEqup : ControlBase{
	     private M_GemButtonClickEqup _model ;
		
			 public virtual void  Build (NotificationCenter _perDefinedMsger ,  GameObject _view,  Transform parentObj , int index,  bool isBag) 
			 {
						this.viewer = _view;
						name = "M_GemButtonClickEqup";
						this.modeler = this.BuildModelChild("M_GemButtonClickEqup", parentObj);
						NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
						
						this._model = this.modeler.GetComponent<M_GemButtonClickEqup>();
						this._model.Viewer = this.viewer.GetComponent<V_GemButtonClickEqup>();
						this._model.Msger = msger;
						this._model.initSet(index, isBag, parentObj);

			
			 }
		
		
		public virtual GameObject BuildModelChild (string _ModelName , Transform parentObj) 
		{
					GameObject obj = new GameObject("M_GemButtonClickEqup");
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
