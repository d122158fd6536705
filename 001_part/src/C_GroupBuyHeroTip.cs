/*
 * Builds the group buy hero tip from its view and model and connects them through a message
 * center. SetTipContent forwards an index and hero data to the model's on_HeroItemInfo, so it
 * depends on Build having set _model.
 */
using System;
using UnityEngine;
using haxe.lang;

[System.Serializable]
public class C_GroupBuyHeroTip : ControlBase{
		private M_GroupBuyHeroTip _model ;
		
		
		public override void Build (NotificationCenter _perDefinedMsger) 
		{
					name = "V_GroupBuyHeroTip";
					this.viewer = base.BuildView("V_GroupBuyHeroTip", 5);
					this.modeler = base.BuildModel("M_GroupBuyHeroTip");
					NotificationCenter msger = base.BuildMsger(_perDefinedMsger);
					this._model = this.modeler.GetComponent<M_GroupBuyHeroTip>();
					this._model.Viewer = this.viewer.GetComponent<V_GroupBuyHeroTip>();
					this._model.Msger = msger;

		}
		
		public virtual void SetTipContent (int index , object HeroItemInfo) 
		{
					this._model.on_HeroItemInfo(index, HeroItemInfo);

		}
		
} 
