/*
 * Creates a controller for a view passed in by the caller, with a model GameObject parented to
 * parentObj. Build first links the model to the view's V_GemMoveBtnEquip component and to a
 * message center. It then hands isCircle, the Point, Image and CutBg objects, the parent and num
 * to initState, without any info object. Destroy removes both the model and the view.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GemMoveBtnEquip : ControlBase{
		private M_GemMoveBtnEquip _model ;
		
		public virtual void Build (NotificationCenter _perDefinedMsger ,  GameObject _view ,  Transform parentObj ,  bool isCircle,GameObject Point,GameObject Image,GameObject CutBg,int num) 
		{
					this.viewer = _view;
					name = "M_GemMoveBtnEquip";
					this.modeler = this.BuildModelChild("M_GemMoveBtnEquip", parentObj);
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GemMoveBtnEquip>();
					this._model.Viewer = this.viewer.GetComponent<V_GemMoveBtnEquip>();
					this._model.Msger = msger;
					this._model.initState(isCircle,Point,Image , CutBg,parentObj , num);

		}
		
		
		public virtual GameObject BuildModelChild (string _ModelName,Transform parentObj) 
		{
					GameObject obj = new GameObject("M_GemMoveBtnEquip");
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
