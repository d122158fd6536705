/*
 * Serialized references for the pre-battle screen: own and enemy hero slots, force texts, chapter
 * praise, first-pass player, close, fight and VS buttons, and drag helpers. It is a plain
 * MonoBehaviour with no Awake.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BeforeBattlePrepare : MonoBehaviour 
{
    	public GameObject[] MyHeros;
	
		public GameObject[] EnemyHeros;
	
		public GameObject MyForcesNum;
	
		public GameObject EnemyForcesNum;
	
		public GameObject EnemyForcesDes;
	
		public ColorTextMain ChapterPraise;
	
		public GameObject FirstPassPlayerText;
	
		public GuiButtonWithEvent FirstPassPlayerBtn;
	
		public GuiButtonWithEvent CloseBtn;
	
		public GuiButtonWithEvent FightBtn;
	
		public GuiButtonWithEvent VSBtn;
	
		public GameObject[] OutCheckPoints;
	
		public GameObject[] D2DPoints;
	
		public GameObject CopyCat;
	
		public GameObject[] ButtonMoveBox;
	
		public GameObject EmptySlip;
	
}
