/*
 * Serialized references for the battle array screen: the card list with its Slip and scroll bar,
 * bottle and point slots, 2D and 3D cameras, and a large hero-info pop-up. Awake only forwards to
 * ViewBase. Bottles, Points, MugaiBoxes, VBottles, MugaiBtnMoves, D2DPoints and OutCheckPoints are
 * separate arrays, and nothing in this class checks that their lengths agree.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BattleArray : ViewBase 
{
    	public Slip Slip;
		
		public GameObject Cards;
		
		public GuiButtonWithEvent CloseBtn;
		
		public GameObject[] Bottles;
		
		public GameObject[] Points;
		
		public GameObject CopyCat;
		
		public Camera Cam2D;
		
		public Camera Cam3D;
		
		public BattleArrayHeadButtonMove[] MugaiBtnMoves;
		
		public GameObject[] MugaiBoxes;
		
		public V_Mugai[] VBottles;
		
		public GameObject[] D2DPoints;
		
		public GatherHero_Scroll_Bar ScrollComponent;

		public Transform SlipStartPoint;
		
		public Transform SlipEndPoint;
		
		public GameObject[] OutCheckPoints;
	
		public GuiButtonWithEvent HanhuaBtn;
		
		public GameObject HanhuaText;
		
		public ColorTextMain TipsText;
		
		public Slip TipsSlip;
		
		/// <summary>
		/// The fields from here on belong to the hero-info pop-up: its animation, close button and
		/// slip, plus one GameObject per displayed value.
		/// </summary>
		public Animation HeroInfoAnimations;
		
		public GuiButtonWithEvent HeroInfoCloseBtn;
		
		public Slip HeroInfoSlip;
		
		public GameObject HeroInfoName;
		
		public GameObject HeroInfoIcon;
		
		public GameObject HeroInfoIconLevel;
		
		public GameObject[] HeroInfoHeroStarLevel;
		
		public GameObject HeroInfoPofessioan;
		
		public GameObject HeroInfoLevel;
		
		public GameObject HeroInfoQualification;
		
		public GameObject HeroInfoHp;
		
		public GameObject HeroInfoAttack;
		
		public GameObject HeroInfoDefence;
		
		public GameObject HeroInfoSpeed;
		
		public GameObject HeroInfoAccuracy;
		
		public GameObject HeroInfoMiss;
		
		public GameObject HeroInfoCrit;
		
		public GameObject HeroInfoIgnore;
		
		public GameObject HeroInfoSkill1;
		
		public GameObject HeroInfoSkill2;
		
		public GameObject HeroInfoHeroState;
		
		public GameObject HeroInfoAdditionEffect;
		
		public GameObject HeroInfoNextLevelAdditionEffect;
		
		public GameObject HeroInfoDescription;
	
		public TextWarp HeroInfoDescriptionTextWarp;
	
		public ColorTextMain HeroInfoStrengthenInfo;
	
		/// <summary>
		/// Base-value objects for hp, attack, defense and speed, followed by the HeroInfoBaseGroup
		/// object and its end point.
		/// </summary>
		public GameObject HeroInfoHpBaseValue;
	
		public GameObject HeroInfoAttackBaseValue;
	
		public GameObject HeroInfoDefenseBaseValue;
	
		public GameObject HeroInfoSpeedBaseValue;
	
		public GameObject HeroInfoBaseGroup;
	
		public GameObject HeroInfoBaseGroupEndPoint;
	
		public override void Awake(){
		  base.Awake();
        }
}
