/*
 * Controller for one reward entry that reuses a view passed in by the caller and creates its model
 * GameObject under parentObj. After Build, SetInfo hands the model the entry's data, its index and
 * a Slip object. SetPosition places the entry through the model. Both rely on Build having set
 * _model.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_LimitActivityRewardItem : ControlBase{
		 private M_LimitActivityRewardItem _model ;
		
		 public virtual void Build (NotificationCenter _perDefinedMsger ,  UnityEngine.GameObject _view ,  UnityEngine.Transform parentObj) 
		 {
					this.viewer = _view;
					this.modeler = this.BuildModelChild("M_LimitActivityRewardItem", parentObj);
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					
					this._model = this.modeler.GetComponent<M_LimitActivityRewardItem>();
					this._model.Viewer = this.viewer.GetComponent<V_LimitActivityRewardItem>();
					this._model.Msger = msger;

		 }
		
		
		public virtual GameObject BuildModelChild (string _ModelName , Transform parentObj) 
		{
					GameObject obj = new GameObject("M_LimitActivityRewardItem");
					obj.AddComponent(_ModelName);
					obj.transform.parent = parentObj;
					return obj;

		}
		
		public virtual void SetInfo (DynamicObject _info , int _index , Slip _slipBack) 
		{
					this._model.SetInfo(_info, _index, _slipBack);

		}
		
		
		public virtual void SetPosition (Vector3 _pos) 
		{
					this._model.SetPosition(_pos);

		}
		
} 
