/*
 * Controller for one button that reuses a view passed in by the caller and creates its model
 * object under parentObj. After Build, SetInfo gives the model a name, an index and a Slip object.
 * SetPosition moves the item through the model. Both calls forward straight to _model, so Build
 * has to come first.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_LimitActivityLeftBtnItem : ControlBase{
		 private M_LimitActivityLeftBtnItem _model ;
		
		 public virtual void Build (NotificationCenter _perDefinedMsger ,  GameObject _view ,  Transform parentObj) 
		 {
					this.viewer = _view ;
					this.modeler = this.BuildModelChild("M_LimitActivityLeftBtnItem", parentObj);
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_LimitActivityLeftBtnItem>();
					this._model.Viewer = this.viewer.GetComponent<V_LimitActivityLeftBtnItem>();
					this._model.Msger = msger;

		 }
		
		
		public virtual GameObject BuildModelChild (string _ModelName,Transform parentObj) 
		{
					GameObject obj = new GameObject("M_LimitActivityLeftBtnItem");
					obj.AddComponent(_ModelName);
					obj.transform.parent = parentObj;
					return obj;

		}
		
		
		public virtual void SetInfo (string _name , int _index , Slip _slipBack) 
		{
					this._model.SetInfo(_name, _index, _slipBack);

		}
		
		public virtual void SetPosition (Vector3 _pos) 
		{
					this._model.SetPosition(_pos);

		}
		
} 
