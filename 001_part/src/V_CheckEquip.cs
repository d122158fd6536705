/*
 * Serialized references for an equipment inspection panel: hide, magic-fruit and dan-soul pop-up
 * buttons, fight power, bonus and profile texts, qualification readouts, title objects, a drag
 * Slip, and equipment and tattoo slots. It is a plain MonoBehaviour with no Awake.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_CheckEquip : MonoBehaviour 
{
    	public GuiButtonWithEvent HideBtn;
	
		public GuiButtonWithEvent MagicFruitBtn;
	
		public Transform DanSoulDesPopObj;
		
		public ColorTextMain DanSoulDesPopColorFont;
	
		public GuiButtonWithEvent DanSoulDesPopHideBtn;
	
		public Transform RightSetObj;
	
		public TextMesh FightPowerText;
	
		/// <summary>
		/// GatherBonusText and BaqiLevelSpriteMeshUV are arrays whose size is set in the prefab,
		/// and no count is fixed here.
		/// </summary>
		public TextMesh[] GatherBonusText;
	
		public The_2D_Tile_Sprite_MeshUV[] BaqiLevelSpriteMeshUV;
	
		public TextMesh TianmingBonusText;
	
		public TextMesh GemBonusText;
	
		public TextMesh NickNameText;
	
		public TextMesh QualificationText;
	
		public TextMesh LevelText;
	
		public TextMesh CareerText;
	
		public TextMesh LifeQualificationsText;
	
		/// <summary>
		/// Four qualification pairs follow, each made of a text and a Press transform: life,
		/// attack, armor and speed.
		/// </summary>
		public Transform LifeQualificationsPressObj;
	
		public TextMesh AttackQualificationsText;
	
		public Transform AttackQualificationsPressObj;
	
		public TextMesh ArmorQualificationsText;
	
		public Transform ArmorQualificationsPressObj;
	
		public TextMesh SpeedQualificationsText;
	
		public Transform SpeedQualificationsPressObj;
	
		/// <summary>
		/// Eight bonus texts, one per stat. Unlike the qualification pairs, they have no Press
		/// transform.
		/// </summary>
		public TextMesh AttackQualificationsBonusText;
	
		public TextMesh CritQualificationsBonusText;
	
		public TextMesh DefenseQualificationsBonusText;
	
		public TextMesh HitQualificationsBonusText;
	
		public TextMesh LifeQualificationsBonusText;
	
		public TextMesh MissQualificationsBonusText;
	
		public TextMesh SpeedQualificationsBonusText;
	
		public TextMesh WreckQualificationsBonusText;
	
		public Transform[] HeroTitleArrObj;
	
		public Slip SlipDrag;

		public BagHeroProperiesObj[] EquipsObj;
		
		public BagHeroProperiesObj[] TattoosObj;
	
		public Transform DanSoulPoint;
		
}
