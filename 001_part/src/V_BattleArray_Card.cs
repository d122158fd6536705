/*
 * Serialized references for one battle array card: picture, name, quality and strength objects, a
 * plain GuiButton, its move helper and a black cover.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BattleArray_Card : ViewBase 
{
    	public GameObject[] BaqiPic;
	
		public GameObject Name;
	
		public GameObject Pic, OnOffPic, Profession;
		
		public GameObject Quanlity;
	
		public GameObject StrengthLevel;
	
		public GuiButton CardBtn;
	
		public BattleArrayHeadButtonMove ButtonMove;
	
		public GameObject BlackCover;
	
		public override void Awake(){
		    base.Awake();
	    }
}
