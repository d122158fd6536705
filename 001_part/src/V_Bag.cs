/*
 * Serialized references for the bag screen: the goods sub-panel object, hide and tattoo buttons,
 * the container text and two layout transforms.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_Bag : ViewBase 
{
    	public GameObject GoodsCutSetObj;
		
		public GuiButtonWithEvent HideBtn;
		
		public GuiButtonWithEvent TattooBtn;
		
		public TextMesh BagContainerText;
		
		public Transform BagAlBtnObj;
		
		public Transform BagRightObj;
		
		public override void Awake(){
		    base.Awake();
        }
}
