/*
 * Attaches a gem page controller to an existing view. The model GameObject is created as a child
 * of that view's transform, so it sits inside the view's hierarchy. Build wires the model to the
 * view's V_GemInlaidGemPage component and to a message center. Destroy removes the model and the
 * view explicitly.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GemInlaidGemPage : ControlBase{
		 private M_GemInlaidGemPage _model ;
		 
		 public virtual void Build (NotificationCenter _perDefinedMsger ,  GameObject _view) 
		 {
					this.viewer = _view;
					name = "M_GemInlaidGemPage";
					// The view's own transform is the parent, so destroying the view in Unity also
					// takes this child model with it.
					this.modeler = this.BuildModelChild("M_GemInlaidGemPage", _view.transform);
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GemInlaidGemPage>();
					this._model.Viewer = this.viewer.GetComponent<V_GemInlaidGemPage>();
					this._model.Msger = msger;

		 }
		
		
		public virtual GameObject BuildModelChild (string _ModelName , Transform parentObj) 
		{
					GameObject obj = new GameObject("M_GemInlaidGemPage");
					obj.AddComponent(_ModelName);
					obj.transform.parent = parentObj;
					return obj;

		}
		
		public override void Destroy () 
		{
					UnityEngine.Object.Destroy(this.modeler);
					UnityEngine.Object.Destroy(this.viewer);//界面
		}
		
} 
