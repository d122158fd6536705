/*
 * Serialized references for one bag slot: background, icon and name sprites, a ButtonMove, count
 * and level texts, a selection background, a click button and a Common_arrow_Combine.
 */
using System;
using UnityEngine;

[Serializable()]
public class V_BagGoodsItem : MonoBehaviour 
{
    	public The_2D_Tile_Sprite_MeshUV GoodsBgSpriteMeshUV;
	
		public The_2D_Tile_Sprite_MeshUV BmpObjSpriteMeshUV;
	
		public The_2D_Tile_Sprite_MeshUV NameTextSpriteMeshUV;
	
		public ButtonMove ButtonMove;
	
		public Transform BmpObj;
		
		public TextMesh NumText;
		
		public TextMesh LevelText;
	
		public Transform GoodsSelectBg;
	
		public GuiButtonWithEvent ClickBtn;
	
		public Common_arrow_Combine arrowCombine;
}
