/*
 * Serialized references for three bag pop-ups: use-item, pill-combine and stuff-combine. It
 * derives directly from MonoBehaviour, so it has no ViewBase behaviour and no Awake. Each control
 * group repeats the same set of parts: a quantity text, plus, plus-up and reduce buttons, sprite
 * slots, ColorTextMain labels and one action button.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BagGoodsCombine : MonoBehaviour 
{
    	/// <summary>
    	/// One root transform per pop-up. AllPopCommonObj and HideBtn are not tied by name to any
    	/// single pop-up.
    	/// </summary>
    	public Transform UseGoodsPop;
	
		public Transform PillCombinePop;
	
		public Transform StuffCombinePop;
	
		public Transform AllPopCommonObj;
	
		public GuiButtonWithEvent HideBtn;
	
		/// <summary>
		/// Pill-combine bottom group: a wrapped description, a quantity text, its three stepper
		/// buttons and a use button.
		/// </summary>
		public TextWarp PillCombineBottomText;
	
		public TextMesh PillCombineBottomNumText;
	
		public GuiButtonWithEvent PillCombineBottomPlusBtn;
	
		public GuiButtonWithEvent PillCombineBottomPlusUpBtn;
	
		public GuiButtonWithEvent PillCombineBottomReduseBtn;
	
		public GuiButtonWithEvent PillCombineBottomUseBtn;
	
		/// <summary>
		/// The top group follows the bottom one's pattern, but adds two item sprites, two level
		/// sprites and two colored labels, and ends with a combine button.
		/// </summary>
		public TextMesh PillCombineTopNumText;
	
		public The_2D_Tile_Sprite_MeshUV PillCombineTopBmpOneSpriteMeshUV;
	
		public The_2D_Tile_Sprite_MeshUV PillCombineTopBmpTwoSpriteMeshUV;
	
		public GuiButtonWithEvent PillCombineTopPlusBtn;
	
		public GuiButtonWithEvent PillCombineTopPlusUpBtn;
	
		public GuiButtonWithEvent PillCombineTopReduseBtn;
	
		public GuiButtonWithEvent PillCombineTopCombineBtn;
	
		public The_2D_Tile_Sprite_MeshUV PillCombineTopBmpLevelOneSpriteMeshUV;
	
		public The_2D_Tile_Sprite_MeshUV PillCombineTopBmpLevelTwoSpriteMeshUV;
	
		public ColorTextMain PillCombineTopColorFont1;
	
		public ColorTextMain PillCombineTopColorFont2;
	
		/// <summary>
		/// Prop-combine group: the same stepper pattern, with PropCombineBtn as its action button.
		/// </summary>
		public GuiButtonWithEvent PropCombineBtn;
	
		public TextMesh PropCombineNumText;
	
		public The_2D_Tile_Sprite_MeshUV PropCombineBmpOneSpriteMeshUV;
	
		public The_2D_Tile_Sprite_MeshUV PropCombineBmpTwoSpriteMeshUV;
	
		public GuiButtonWithEvent PropCombinePlusBtn;
	
		public GuiButtonWithEvent PropCombinePlusUpBtn;
	
		public GuiButtonWithEvent PropCombineReduseBtn;
	
		public Transform PropCombineNameObj;
	
		public The_2D_Tile_Sprite_MeshUV PropCombineNameTextSpriteMeshUV;
	
		public ColorTextMain PropCombineColorFont1;
	
		public ColorTextMain PropCombineColorFont2;
	
		/// <summary>
		/// Use-item group: Usebtn, the item and level sprites, stepper controls, a colored label
		/// and a level transform.
		/// </summary>
		public GuiButtonWithEvent Usebtn;
	
		public The_2D_Tile_Sprite_MeshUV UseItemBmpSpriteMeshUV;
	
		public The_2D_Tile_Sprite_MeshUV UseItemLevelSpriteMeshUV;
	
		public TextMesh UseItemNumText;
	
		public GuiButtonWithEvent UseItemPlusBtn;
	
		public GuiButtonWithEvent UseItemPlusUpBtn;
	
		public GuiButtonWithEvent UseItemReduseBtn;
	
		public ColorTextMain UseItemColorFont;
	
		public Transform UseItemLevelObj;
}
