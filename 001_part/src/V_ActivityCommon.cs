/*
 * Gathers Unity-serialized references for an activity screen: a close button, eight more
 * GuiButtonWithEvent buttons and the SelectEffect transform. It declares no methods, so behaviour
 * comes only from ViewBase or from callers.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_ActivityCommon : ViewBase 
{
    	public GuiButtonWithEvent CloseBtn;
	
		public GuiButtonWithEvent OpenActivityBtn;
	
		public GuiButtonWithEvent ActivityBtn;
	
		public GuiButtonWithEvent DailyTaskBtn;
	
		public GuiButtonWithEvent MoneyTreeBtn;
	
		public GuiButtonWithEvent LimitActivityBtn;
	
		public GuiButtonWithEvent DiscountShopBtn;
	
		public GuiButtonWithEvent BuyHeroBtn;
	
		public GuiButtonWithEvent DianjiangBtn;
	
		public Transform SelectEffect;
	
}
