/*
 * Builds the group buy hero explanation panel and links its model to the view and to a message
 * center. SetInfoData passes item data straight to the model's init handler, so it works only
 * after Build has assigned _model.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GroupBuy_HeroExplain : ControlBase{
		private M_GroupBuy_HeroExplain _model ;
		
		 public override void Build (NotificationCenter _perDefinedMsger) 
		 {
					name = "M_GroupBuy_HeroExplain";
					this.viewer = base.BuildView("V_GroupBuy_HeroExplain", 5);
					this.modeler = base.BuildModel("M_GroupBuy_HeroExplain");
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GroupBuy_HeroExplain>();
					this._model.Viewer = this.viewer.GetComponent<V_GroupBuy_HeroExplain>();
					this._model.Msger = msger;

		 }
		
		
		public virtual void SetInfoData (DynamicObject ItemInfo) 
		{
					this._model.on_HxGroupBuy_HeroExplain_Init(ItemInfo);
		}
		
} 
