/*
 * Serialized references for a hero unequip confirmation: TickerBtn with its Ticker object, and
 * cancel and confirm buttons.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BattleArray_Hero_UnEquip_Ask_Page : MonoBehaviour 
{
    	public GuiButtonWithEvent TickerBtn;
	
		public GuiButtonWithEvent CancelBtn;
		
		public GuiButtonWithEvent ConfirmBtn;
		
		public GameObject Ticker;
}
