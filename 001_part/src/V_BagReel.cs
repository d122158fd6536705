/*
 * Serialized references for a bag reel pop-up: hide, gold and combine buttons, a gold text, item
 * slots and materials.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BagReel : MonoBehaviour 
{
    	public GuiButtonWithEvent HideBtn;
	
		public Transform UsingGoldObj;
	
		public GuiButtonWithEvent UsingGoldBtn;
	
		public TextMesh UsingGoldText;
	
		public GuiButtonWithEvent CombineBtn;
	
		public BagReelItemObj[] PicItems;
		
		public Material[] Matrial_p;
}
