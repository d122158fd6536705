/*
 * Serialized references for the bag goods list: paging, drag, item-info and action-button parts,
 * plus a name lookup of button objects. Unity does not serialize Dictionary fields, so HashMap
 * stays null until Awake builds it from the serialized Map array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable()]
public class V_BagGoodsCutSet : MonoBehaviour 
{
    	public BtnGameObj[] Map;
	
		public Dictionary<string, BtnGameObj> HashMap;
	
		public Transform StartPoint;
	
		public Transform BagProp;
	
		public Transform PropListParentObj;
	
		public PageDrag PageDrag;
	
		public UnityTween PageDragTween;
		
		public TextMesh BagContainerText;
		
		public Transform DragBackOrginPos;
	
		public Transform ItemSelectedBg;
	
		public ColorTextMain ItemInfoColorText;
	
		public Slip ItemInfoSlip;
	
		public TextMesh ItemInfoTitleText;
	
		public TextMesh ItemInfoMoneyText;
	
		public GuiButtonWithEvent ItemEquipBtn;
	
		public TextMesh ItemEquipBtnText;
	
		public TextMesh ItemEquipBtnBgText;
	
		public GameObject ItemEquipBtnObj;
	
		public GuiButtonWithEvent ItemSellBtn;
	
		public TextMesh ItemSellBtnText;
	
		public TextMesh ItemSellBtnBgText;
	
		public GameObject ItemSellBtnObj;
	
		public GuiButtonWithEvent ItemCombineBtn;
	
		public TextMesh ItemCombineBtnText;
	
		public GameObject ItemCombineBtnObj;
	
		public GuiButtonWithEvent ItemStrengthenBtn;
	
		public TextMesh ItemStrengthenBtnText;
	
		public GameObject ItemStrengthenBtnObj;
	
		public Transform[] HeadButtonTrans;
	
		public Transform HeadButtonSelected;
	
		public GameObject CanDragObj;
	
		public The_2D_Tile_Sprite_MeshUV DragBmpSpriteMeshUV;

		/// <summary>
		/// Virtual so subclasses can extend it. An override that skips base.Awake leaves HashMap
		/// null.
		/// </summary>
		public virtual void Awake(){
	    
		    this.initHashMap();
        }
        
        private void initHashMap(){
		  
		  // A fresh dictionary replaces any earlier one, so the lookup is always rebuilt from Map
		  // alone.
		  HashMap = new Dictionary<string, BtnGameObj>();
		  // Each key is an entry's Name. A duplicate Name makes Add throw ArgumentException, and a
		  // null Map or a null element throws NullReferenceException, which stops the build
		  // partway.
		  for(int i = 0;i<Map.Length;i++)
		      HashMap.Add(Map[i].Name,Map[i]);
        }
}
