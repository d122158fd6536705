/*
 * Controller for one bag entry that reuses a given view and creates its model object under
 * _parentObj. Build must come before SetInfo and SetDragBack. Those two forward item data, the
 * null_uv object, a tag flag and a drag-back object straight to _model. Destroy runs the model's
 * cleanup before the base teardown.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GemWashBagItem : ControlBase{
		 
		private M_GemWashBagItem _model ;
		
		
		public virtual void Build (NotificationCenter _perDefinedMsger ,  UnityEngine.GameObject _viewer ,  UnityEngine.Transform _parentObj) 
		{
					this.viewer = _viewer;
					this.modeler = this.BuildModelChild("M_GemWashBagItem", _parentObj);
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GemWashBagItem>();
					this._model.Viewer = this.viewer.GetComponent<V_GemWashBagItem>();
					this._model.Msger = msger;

		}
		
		/// <summary>
		/// The GameObject's name is fixed here. Only the component that gets added comes from
		/// _ModelName.
		/// </summary>
		private GameObject BuildModelChild (string _ModelName ,  UnityEngine.Transform _parentObj) 
		{
					GameObject obj = new GameObject("M_TattooShopItem");
					obj.AddComponent(_ModelName);
					obj.transform.parent = _parentObj;
					return obj;

		}
		
		public override void Destroy () 
		{
					this._model.Destroy();
					base.Destroy();

		}
		
		public virtual void SetInfo (DynamicObject _info , DynamicObject null_uv , bool _tag) 
		{
					this._model.SetInfo(_info, null_uv, _tag);

		}
		
		
		public virtual void SetDragBack (UnityEngine.GameObject _dragBack) 
		{
					this._model.SetDragBack(_dragBack);

		}
		
} 
