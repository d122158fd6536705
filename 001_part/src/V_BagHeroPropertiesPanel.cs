/*
 * Serialized references for the bag hero stats panel: eight stat texts and a name text, the
 * equipment slots in AllCenterEq, and drag, selection and parent objects.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BagHeroPropertiesPanel : MonoBehaviour 
{
    	public TextMesh SpeedText;
	
		public TextMesh AttackText;
	
		public TextMesh CritText;
	
		public TextMesh HealthText;
	
		public TextMesh MissText;
	
		public TextMesh ArmorText;
	
		public TextMesh IgnoreText;
	
		public TextMesh AccuracyText;
		
		public TextMesh NameText;
	
		public BagHeroProperiesObj[] AllCenterEq;
	
		public GameObject BagItemCanDragobj;
	
		public The_2D_Tile_Sprite_MeshUV BagDragBmpobj;
	
		public Transform ItemSelectedBg;
	
		public Transform ParentObj;
		
}
