/*
 * Builds the common gift window and records the current click layer when it opens. Destroy puts
 * that saved layer back and calls Und3WindowId.SetId with the current and old window ids before
 * the base teardown. Build must have run first, or the layer restored is the field's default.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GiftCommon : ControlBase{
		public M_GiftCommon _model ;
		private int lastClickLayer;
		
		public override void Build (NotificationCenter _perDefinedMsger) 
		{
					name = "M_GiftCommon";
					this.viewer = base.BuildView("V_GiftCommon", 3);
					this.modeler = base.BuildModel("M_GiftCommon");
					NotificationCenter center = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GiftCommon>();
					this._model.Viewer = this.viewer.GetComponent<V_GiftCommon>();
					this._model.Msger = center;
					this.lastClickLayer = ClickLayer.NowClickLayer;

		}
		
		public override void Destroy () 
		{
					ClickLayer.NowClickLayer = this.lastClickLayer;
					Und3WindowId.SetId(Und3WindowId.Get_WIN_id(), Und3WindowId.Get_WIN_old_id());
					base.Destroy();
		}
		
} 
